namespace MG_S2MOD
{
    /// <summary>
    /// 子节点接口，用于对子节点的增加、删除操作
    /// </summary>
    public interface iChildNode
    {
        /// <summary>
        /// 添加子节点
        /// </summary>
        /// <returns>返回添加子节点的名称</returns>
        string AddChildNode();


        /// <summary>
        /// 移除子节点
        /// </summary>
        /// <param name="index">传入子节点的索引</param>
        void RemoveChildNode(int index);

        /// <summary>
        /// 移除所有子节点
        /// </summary>
        void RemoveAllChildNodes();
    }
}
