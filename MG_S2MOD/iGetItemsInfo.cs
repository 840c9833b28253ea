namespace MG_S2MOD
{
    /// <summary>
    /// 节点条目接口，用于取该节点的信息
    /// </summary>
    public interface iGetItemsInfo
    {

        /// <summary>
        /// 获取该节点的计特征数据
        /// </summary>
        /// <returns>返回值类型为ItemsInfo，结构体中存放该节点的全部信息</returns>
        ItemsInfo GetItemsInfo();

    }
}
