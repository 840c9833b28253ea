using System;
using System.ComponentModel;

namespace MG_S2MOD
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum Data_type
    {
        /// <summary>
        /// 双精度浮点型（64 bits）
        /// </summary>
        [Description("Double float(双精度浮点型)（64 bits）")]
        双精度浮点型,

        /// <summary>
        /// 长整形（64 bits）
        /// </summary>
        [Description("longint(长整形)（64 bits）")]
        长整形,
        /// <summary>
        /// 浮点型（32 bits）
        /// </summary>
        [Description("float(浮点型)(（32 bits）")]
        单精度浮点型
    }
}
