namespace MG_S2MOD
{
    /// <summary>
    /// 超时数据清零
    /// </summary>
    public enum Clean_Data_Type
    {
        /// <summary>
        /// 禁用
        /// </summary>
        Disable=0,
        /// <summary>
        /// 启用
        /// </summary>
        Enable=1
    }
}
