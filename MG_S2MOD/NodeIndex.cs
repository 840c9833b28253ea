namespace MG_S2MOD
{
    /// <summary>
    /// 节点索引
    /// </summary>
    public struct NodeIndex
    {
      
        /// <summary>
        /// 节点的层级
        /// </summary>
        public int Nodelevel;
        /// <summary>
        /// 节点下标
        /// </summary>
        public int Nodeindex;

        /// <summary>
        /// 父节点下标
        /// </summary>
        public int NodeParentindex;

        
     
    }
}
