namespace MG_S2MOD
{
    /// <summary>
    /// 节点的子起始地址和结束地址
    /// </summary>
    public struct AreaNode
    {
        /// <summary>
        /// 子节点起始地址
        /// </summary>
        public int start;
        /// <summary>
        /// 子节点结束地址
        /// </summary>
        public int end;
    }
}
