using System;
using System.ComponentModel;

namespace MG_S2MOD
{
    /// <summary>
    /// 功能码枚举
    /// </summary>
    public enum Fuction_Code_Type : byte
    {
        /// <summary>
        /// (0x) Read Coils
        /// </summary>
        [Description("01 (0x) Read Coils(读线圈)")]
        功能码1 = 1,
        /// <summary>
        /// (1x) Read Discrete Inputs
        /// </summary>
        [Description("02 (1x) Read Discrete Inputs(读离散量输入)")]
        功能码2 = 2,
        /// <summary>
        /// (4x) Read Holding Registers
        /// </summary>
        [Description("03 (4x) Read Holding Registers(读保持寄存器)")]
        功能码3 = 3,
        /// <summary>
        /// (3x) Read Input Registers
        /// </summary>
        [Description("04 (3x) Read Input Registers(读输入寄存器)")]
        功能码4 = 4,
        /// <summary>
        /// (0x) Write Single Coil
        /// </summary>
        [Description("05 (0x) Write Single Coil(写单个线圈)")]
        功能码5 = 5,
        /// <summary>
        /// (4x) Write Single Register
        /// </summary>
        [Description("06 (4x) Write Single Register(写单个寄存器)")]
        功能码6 = 6,
        /// <summary>
        /// (0x) Write Multiple Coil
        /// </summary>
        [Description("15 (0x) Write Multiple Coil(写多个线圈)")]
        功能码15 = 15,
        /// <summary>
        /// (4x) Write Multiple Register
        /// </summary>
        [Description("16 (4x) Write Multiple Register(写多个寄存器)")]
        功能码16 = 16
    }
}
