/*
 * Declares the abstract base for configuration nodes: each exposes a name, attribute, editable
 * nickname, a spec object and GetItemsInfo; spec classes derive from Config_Nodes_Spec.
 */
namespace MG_S2MOD
{
    public abstract class Config_Nodes : iGetItemsInfo
    {
        //子节点详细参数
        public Config_Nodes_Spec Node_Spec;

        //节点名称
        public abstract string NodeName { get; }

        //节点属性
        public abstract string NodeAttribute{get;}
        //节点昵称
        public abstract string NodeNickName{get;set;}

        #region 获取配置项信息(子节点可重写该方法)
        public abstract ItemsInfo GetItemsInfo();
        #endregion
    }

    //该类为子节点详细参数类的基类
    public abstract class Config_Nodes_Spec
    {
    }
}
