namespace MG_S2MOD
{
    /// <summary>
    /// 用于检查表格中某些值合法性
    /// </summary>
    public struct ValuesCheck
    {
        /// <summary>
        /// 表格中检查数值所在行数
        /// </summary>
        public int num;

        /// <summary>
        /// 查询和设置的默认值
        /// </summary>
        public int Value;
    }
}
