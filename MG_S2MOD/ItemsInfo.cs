/*
 * Carries a node's parallel lists of item labels, enable flags and remarks, plus its spec; the
 * constructor starts them empty, avoiding null fields.
 */
using System.Collections.Generic;

namespace MG_S2MOD
{
    public class ItemsInfo
    {
        public List<string> item;
        public List<bool> itemEnable; //配置项是否可用，默认可用
        public List<string> remark;
        public object spec; 
        public ItemsInfo()
        {
            this.item = new List<string>();
            this.itemEnable = new List<bool>();
            this.remark = new List<string>();
            this.spec = new object();
        }
    }
}
