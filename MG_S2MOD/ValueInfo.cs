namespace MG_S2MOD
{
    /// <summary>
    /// 串口数值信息结构体
    /// </summary>
    public struct ValueInfo
    {
        /// <summary>
        /// 节点索引
        /// </summary>
        public NodeIndex Nodeindex;
        /// <summary>
        /// 数值下标索引
        /// </summary>
        public int Valueindex;
        /// <summary>
        /// 查询和设置的默认值
        /// </summary>
        public string Value;
    }
}
