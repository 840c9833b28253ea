namespace MG_S2MOD
{
    /// <summary>
    /// 串口模式编号对应类型枚举
    /// </summary>
    public enum Serial1_Mode_Type : byte
    {
        /// <summary>
        /// Modbus RTU主站
        /// </summary>
        Modbus_RTU_MasterMode主站模式 = 0,
        /// <summary>
        /// Modbus RTU从站
        /// </summary>
        Modbus_RTU_SlaveMode从站模式 = 1
    }
}
