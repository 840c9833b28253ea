/*
 * Models the serial-port root node of the configuration tree. It keeps the port settings in a
 * Modbus_RTU_Spec, a sorted pool of free slave addresses and the list of slave children. The pool
 * list object is handed by reference to each Modbus_RTU_Slave, whose spec takes its address out of
 * the pool and puts a replaced address back, so the pool tracks which addresses the children hold.
 * The spec writes into this node's ItemsEnable when the port mode changes, and switching to slave
 * mode clears every child through RemoveAllChildNodes.
 */
using System.Collections.Generic;
using System.Linq;

namespace MG_S2MOD
{
    /// <summary>
    /// 节点浏览Modbus RTU配置
    /// </summary>
    public class Modbus_RTU : Config_Nodes, iChildNode
    {

        /// <summary>
        /// 可用的从站号
        /// </summary>
        public List<byte> modbus_RTU_slave_NodeID;


        /// <summary>
        /// 从站网络ID记载
        /// </summary>
        public List<Modbus_RTU_Slave> modbus_RTU_slaves;

        private string _nodeNickName = "Modbus-RTU(COM1)";

        private string _nodeAttribute = "Modbus_RTU";

        private string _nodeName = "Modbus_RTU";

        /// <summary>
        /// Created in the constructor with a back-reference to this node, because its Serial1_Mode
        /// setter writes into ItemsEnable and calls RemoveAllChildNodes.
        /// </summary>
        public Modbus_RTU_Spec modbus_RTU_spec;

        #region 页面条目参数
        /// <summary>
        /// true为开启该条目
        /// </summary>
        public bool[] ItemsEnable = { true, true, false, true, false, true, false, false };

        /// <summary>
        /// Items, Remarks and ItemsEnable line up by index: entry 5 (send interval) is shown in
        /// master mode, entries 6 and 7 (slave address, response delay) in slave mode, as toggled
        /// by Serial1_Mode.
        /// </summary>
        public static readonly string[] Items = {
        "The operation mode of the COM1(串口1工作模式):",
        "Baud rate(串口波特率):：",
        "Data bits(数据位)：",
        "Check(奇偶校验)：",
        "Stop bits(停止位)：" ,
        "Message sending interval(报文发送间隔)(ms)：",
        "Slave address(从站号):",
        "Response latency from the slave(从站响应延时)(ms):"
        };

        public static readonly string[] Remarks = {
        "",
        "Default value:19200bps(默认值为19200bps)",
        "Data bits is 8(数据位固定为8位)",
        "",
        "",
        "",
        "",
        ""
        };
        #endregion

        public Modbus_RTU()
        {          
            // The spec must exist before the defaults below are assigned, since each assignment
            // goes through its setters.
            modbus_RTU_spec = new Modbus_RTU_Spec(this);
            modbus_RTU_slave_NodeID = new List<byte>();

            // Fills the pool with 1 to 247; the byte counter stops at 248, so it never wraps past
            // 255.
            for (byte i = 1; i < 248; i++)
            {
                modbus_RTU_slave_NodeID.Add(i);
            }
            // The capacity of 128 only preallocates; the list can still grow past it.
            modbus_RTU_slaves = new List<Modbus_RTU_Slave>(128);

            //默认设置

            modbus_RTU_spec.Serial1_Mode = Serial1_Mode_Type.Modbus_RTU_MasterMode主站模式;

            modbus_RTU_spec.Serial_Baud_Rate = Serial_Baud_Rate_Type.波特率19200bps;

            modbus_RTU_spec.data_length = "8";

            modbus_RTU_spec.Parity_Mode = Parity_Mode_Type.None无校验;

            // The Parity_Mode setter above has already set stop bits to "2" for no parity; this
            // assignment keeps that value.
            modbus_RTU_spec.stop_num = "2";

            modbus_RTU_spec.Send_Pitch = "20";

            modbus_RTU_spec.Slave_ID = "1";

            modbus_RTU_spec.Respond_Delay = "10";
        }

        public override string NodeAttribute
        {
            get { return _nodeAttribute; }
        }

        public override string NodeName
        {
            get { return _nodeName; }
        }

        public override string NodeNickName
        {
            get
            {
                return _nodeNickName;
            }
            set { _nodeNickName = value; }
        }

        public override ItemsInfo GetItemsInfo()
        {
            return new ItemsInfo()
            {
                item = Items.ToList(),
                itemEnable = ItemsEnable.ToList(),
                remark = Remarks.ToList(),
                spec = modbus_RTU_spec
            };
        }

        /// <summary>
        /// The new slave takes the first pool entry, the lowest free address because the pool is
        /// kept sorted, and its spec removes it from the pool: with a fresh pool the first slave
        /// gets 1 and the pool becomes 2..247. An empty pool makes the indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string AddChildNode()
        {
            Modbus_RTU_Slave node = new Modbus_RTU_Slave(modbus_RTU_slave_NodeID);
            modbus_RTU_slaves.Add(node);
            return node.NodeNickName;
        }


        public void RemoveChildNode(int index)
        {
            // The slave's address goes back into the pool before the slave is disposed and
            // removed; sorting keeps the lowest free address first for the next AddChildNode.
            modbus_RTU_slave_NodeID.Add(System.Convert.ToByte(modbus_RTU_slaves[index].modbus_RTU_slave_spec.Slave_ID));
            modbus_RTU_slave_NodeID.Sort();
            // Disposing the slave also disposes its commands, which hand back their gateway
            // mapping ranges.
            modbus_RTU_slaves[index].Dispose();
            modbus_RTU_slaves.RemoveAt(index);


        }

        public void RemoveAllChildNodes()
        {
            foreach (Modbus_RTU_Slave slave in modbus_RTU_slaves)
            {
                slave.Dispose();
            }
            modbus_RTU_slaves.Clear();
            // Once every slave is gone, the pool is rebuilt to the full 1..247 instead of
            // returning addresses one at a time.
            modbus_RTU_slave_NodeID.Clear();
            for (byte i = 1; i < 248; i++)
            {
                modbus_RTU_slave_NodeID.Add(i);
            }
        }
    }
}
