using System.ComponentModel;

namespace MG_S2MOD
{
    /// <summary>
    /// 波特率枚举类型
    /// </summary>
    public enum Serial_Baud_Rate_645Type
    {
        /// <summary>
        /// 600bps
        /// </summary>
        [Description("600 bps")]
        波特率600 = 600,
        /// <summary>
        /// 1200bps
        /// </summary>
        [Description("1200 bps")]
        波特率1200 = 1200,
        /// <summary>
        /// 2400bps
        /// </summary>
        [Description("2400 bps")]
        波特率2400 = 2400,
        /// <summary>
        /// 4800bps
        /// </summary>
        [Description("4800 bps")]
        波特率4800 = 4800,
        /// <summary>
        /// 9600bps
        /// </summary>
        [Description("9600 bps")]
        波特率9600 = 9600,
        /// <summary>
        /// 19200bps
        /// </summary>
        [Description("19200 bps")]
        波特率19200 = 19200
    }
}
