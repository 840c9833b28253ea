namespace MG_S2MOD
{
    /// <summary>
    /// 奇偶校验位的类型枚举
    /// </summary>
    public enum Parity_Mode_Type : byte
    {    //无，奇，偶
        /// <summary>
        /// 无校验
        /// </summary>
        None无校验 = 0,
        /// <summary>
        /// 奇校验
        /// </summary>
        Odd奇校验 = 1,
        /// <summary>
        /// 偶校验
        /// </summary>
        Even偶校验 = 2
    }
}
