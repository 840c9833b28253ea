using System.ComponentModel;

namespace MG_S2MOD
{
    /// <summary>
    /// 波特率枚举类型
    /// </summary>
    public enum Serial_Baud_Rate_Type
    {
        /// <summary>
        /// 1200bps
        /// </summary>
        [Description("1200 bps")]
        波特率1200bps = 1200,
        /// <summary>
        /// 2400bps
        /// </summary>
        [Description("2400 bps")]
        波特率2400bps = 2400,
        /// <summary>
        /// 4800bps
        /// </summary>
        [Description("4800 bps")]
        波特率4800bps = 4800,
        /// <summary>
        /// 9600bps
        /// </summary>
        [Description("9600 bps")]
        波特率9600bps = 9600,
        /// <summary>
        /// 14400bps
        /// </summary>
        [Description("14400 bps")]
        波特率14400bps = 14400,
        /// <summary>
        /// 19200bps
        /// </summary>
        [Description("19200 bps")]
        波特率19200bps = 19200,
        /// <summary>
        /// 38400bps
        /// </summary>
        [Description("38400 bps")]
        波特率38400bps = 38400,
        /// <summary>
        /// 57600bps
        /// </summary>
        [Description("57600 bps")]
        波特率57600bps = 57600,
        /// <summary>
        /// 115200bps
        /// </summary>
        [Description("115200 bps")]
        波特率115200bps = 115200
    }
}
