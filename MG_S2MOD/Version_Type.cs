using System.ComponentModel;

namespace MG_S2MOD
{
    /// <summary>
    /// 版本枚举
    /// </summary>
    public enum Version_Type :byte
    {
        /// <summary>
        /// 版本1997
        /// </summary>
        [Description("1997 version")]
        版本1997 = 0,
        /// <summary>
        /// 版本2007
        /// </summary>
        [Description("2007 version")]
        版本2007 = 1
    }
}
