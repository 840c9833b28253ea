/*
 * Represents one slave station under the serial-port node. It holds a Modbus_RTU_Slave_Spec for
 * its address and a list of Modbus_RTU_CMD children. The address pool list_ID belongs to the
 * parent Modbus_RTU and is shared by reference, and the spec draws its address from it. Disposing
 * a slave disposes and clears all its commands, releasing their mapping ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MG_S2MOD
{
    /// <summary>
    ///节点浏览Modbus RTU 从站配置
    /// </summary>
    public class Modbus_RTU_Slave : Config_Nodes, iChildNode, IDisposable
    {
        /// <summary>
        /// The same list object as the parent's pool, so removals and additions made through this
        /// slave's spec show up in the parent.
        /// </summary>
        public List<byte> list_ID;

        private bool disposed;

        private string _nodeNickName = "Modbus RTU Slave";

        private string _nodeAttribute = "Modbus_RTU_Slave";

        private string _nodeName = "Modbus_RTU_Slave";

        public Modbus_RTU_Slave_Spec modbus_RTU_slave_spec;

        public List<Modbus_RTU_CMD> modbus_RTU_CMDs = new List<Modbus_RTU_CMD>();

        #region 页面条目参数
        /// <summary>
        /// A single entry, because the slave page shows only the slave number.
        /// </summary>
        private bool[] ItemsEnable = { true };

        public static readonly string[] Items = { "Slave number(从站号)：", };

        public static readonly string[] Remarks = { "", };
        #endregion

        public Modbus_RTU_Slave(List<byte> list_ID)
        {
            this.list_ID = list_ID;
            modbus_RTU_slave_spec = new Modbus_RTU_Slave_Spec(this);
            // Takes the lowest free address, which the spec setter then removes from the shared
            // pool. An empty pool makes the indexer throw ArgumentOutOfRangeException.
            modbus_RTU_slave_spec.Slave_ID = list_ID[0].ToString();
        }

        #region Node属性实现

        public override string NodeName
        {
            get { return _nodeName; }
        }

        public override string NodeAttribute
        {
            get { return _nodeAttribute; }
        }
        public override string NodeNickName
        {
            get
            {
                return _nodeNickName;
            }
            set { _nodeNickName = value; }
        }
        #endregion

        public override ItemsInfo GetItemsInfo()
        {
            return new ItemsInfo()
            {
                item = Items.ToList(),
                itemEnable = ItemsEnable.ToList(),
                remark = Remarks.ToList(),
                spec = modbus_RTU_slave_spec
            };
        }
        #region iChildNode接口
        public string AddChildNode()
        {
            // Each new command starts with the slave's current address.
            Modbus_RTU_CMD node = new Modbus_RTU_CMD(this.modbus_RTU_slave_spec.Slave_ID);
            modbus_RTU_CMDs.Add(node);
            return node.NodeNickName;
        }

        public void RemoveChildNode(int index)
        {
            // Disposed before removal so its mapping range is handed back while the command is
            // still reachable.
            modbus_RTU_CMDs[index].Dispose();
            modbus_RTU_CMDs.RemoveAt(index);
        }

        public void RemoveAllChildNodes()
        {
            // Each command is disposed inside the loop, and the list is cleared only after the
            // loop ends, so the collection is not changed while it is enumerated.
            foreach (Modbus_RTU_CMD modbus_RTU_CMD in modbus_RTU_CMDs)
            {
                modbus_RTU_CMD.Dispose();
            }
            modbus_RTU_CMDs.Clear();
        }

        #region IDisposable 成员
        /// <summary>
        /// 释放资源
        /// </summary>
        ~Modbus_RTU_Slave()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposed) return;
            // The disposing path removes all child commands; the finalizer path does nothing.
            if (disposing)
            {
                //dispose something
                RemoveAllChildNodes();
            }
        }
        #endregion
        #endregion
    }
}
