using System.ComponentModel;

namespace MG_S2MOD
{
    /// <summary>
    /// 前导码启用枚举类型
    /// </summary>
    public enum Preamble_Config_Enable : byte
    {
   
        /// <summary>
        /// 启用
        /// </summary>
        [Description("Enable(启用)")]
        启用 = 0,
        /// <summary>
        /// 禁用
        /// </summary>
        [Description("Disable(禁用)")]
        禁用 = 1,
       
        
    }
}
