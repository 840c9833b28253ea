/*
 * Holds an in-memory configuration tree under three protocol roots and converts it to and from XML
 * and a flat byte layout. A node is addressed by a NodeIndex (level, index, parent index), which
 * GetNodeByNodeIndex resolves to a Config_Nodes object. The show, modify, add, delete and nickname
 * methods then act on that node, mostly through reflection on property and method names.
 * ToXmlDocument writes each node's spec properties as elements, while GetDatas and SetDatas write
 * and read the same byte order. Init replaces the three roots and drops all their children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Net.Sockets;
using MG_S2DAL;
using System.Reflection;
using MG_S2TOOLS;
using MG_S2MOD;
namespace MG_S2BLL
{
    public class NodesManager
    {
        /// <summary>
        /// Supplies the empty XML document and the child-node queries used below.
        /// </summary>
        XmlManager xmlManager=new XmlManager();
        /// <summary>
        /// The roots are public fields that Init replaces, so a reference taken earlier no longer
        /// points at the live tree.
        /// </summary>
        public Modbus modbus=new Modbus();
        public Modbus_RTU modbus_RTU=new Modbus_RTU();
        public DT_T645 dt_T645=new DT_T645();
        public void Init()
        {
            modbus = new Modbus();
            modbus_RTU = new Modbus_RTU();
            dt_T645 = new DT_T645();
        }
        /// <summary>
        /// Exposes the same object as dt_T645.
        /// </summary>
        public DT_T645 DL_T645
        {
            get
            {
                return dt_T645;
            }
        }
        /// <summary>
        /// 查看节点信息
        /// </summary>
        /// <param name="nodeIndex"></param>
        /// <returns></returns>
        public ItemsInfo ShowNodes(NodeIndex nodeIndex)
        {
            return GetNodeByNodeIndex(nodeIndex).GetItemsInfo();
        }
        /// <summary>
        /// 修改节点信息
        /// </summary>
        /// <param name="valueInfo"></param>
        public void ModifyNodes(ValueInfo valueInfo)
        {
            // Valueindex selects a property of the node's spec by its position in the array that
            // GetProperties() returns.
            Type type = (GetNodeByNodeIndex(valueInfo.Nodeindex).GetItemsInfo().spec.GetType());
            object value;
            // An enum-typed property receives the member parsed from the text by Enum.Parse, which
            // throws on an unknown name; any other property is given the raw string.
            if (type.GetProperties()[valueInfo.Valueindex].PropertyType.BaseType.Name == "Enum")
            {
                value = Enum.Parse(type.GetProperties()[valueInfo.Valueindex].PropertyType, valueInfo.Value);
            }
            else
            {
                value = valueInfo.Value;
            }
            try
            {
                type.GetProperties()[valueInfo.Valueindex].SetValue(GetNodeByNodeIndex(valueInfo.Nodeindex).GetItemsInfo().spec, value, null);
            }
            catch (Exception ex)
            {
                // SetValue wraps setter exceptions in TargetInvocationException, so rethrowing
                // InnerException gives the caller the setter's own exception.
                throw ex.InnerException;
            }
        }
        /// <summary>
        /// Level 0 picks a root: index 0 is modbus, 1 is modbus_RTU and any other value is dt_T645.
        /// Level 1 reads a slave list chosen by NodeParentindex, where 1 means the modbus_RTU
        /// slaves and anything else the dt_T645 slaves. Any deeper level is an RTU command, with
        /// NodeParentindex as the slave's position. Out-of-range positions throw from the list
        /// indexers.
        /// </summary>
        private Config_Nodes GetNodeByNodeIndex(NodeIndex nodeIndex)
        {
            Config_Nodes config_Nodes;
            if (nodeIndex.Nodelevel == 0)
            {
                if (nodeIndex.Nodeindex == 0)
                {
                    config_Nodes = modbus;
                }
                else if (nodeIndex.Nodeindex == 1)
                {
                    config_Nodes = modbus_RTU;
                }
                else
                {
                    config_Nodes = dt_T645;
                }
            }
            else if (nodeIndex.Nodelevel == 1)
            {
                if (nodeIndex.NodeParentindex == 1)
                {
                    config_Nodes = modbus_RTU.modbus_RTU_slaves[nodeIndex.Nodeindex];
                }
                else
                {
                    config_Nodes = dt_T645.dt_T645_Slaves[nodeIndex.Nodeindex];
                }
            }
            else
            {
                config_Nodes = modbus_RTU.modbus_RTU_slaves[nodeIndex.NodeParentindex].modbus_RTU_CMDs[nodeIndex.Nodeindex];
            }
            return config_Nodes;
        }
        /// <summary>
        /// 在节点下增加节点
        /// </summary>
        /// <param name="nodeindex"></param>
        /// <returns></returns>
        public string AddChildNode(NodeIndex nodeindex)
        {
            // A child can be added only to a node type that implements an interface named
            // iChildNode. Its AddChildNode is called with no arguments and the result is returned
            // as text; any other node gives null.
            Config_Nodes nodeParent = GetNodeByNodeIndex(nodeindex);
            Type type = nodeParent.GetType();
            //先判断是否包含添加节点的使用的接口"iChildNode",如果包含继续执行
            if (type.GetInterface("iChildNode") != null)
            {
                MethodInfo addChildNode = type.GetMethod("AddChildNode");
                try
                {
                    return addChildNode.Invoke(nodeParent, null).ToString();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                
            }
            return null;
        }
        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="nodeindex"></param>
        public void DelNode(NodeIndex nodeindex)
        {
            // Derives the parent's address from the child's: the position is the child's
            // NodeParentindex and the level is one lower. For example, command {level 2, parent 3,
            // index 0} maps to {level 1, parent 1, index 3}, the fourth RTU slave, which then
            // receives RemoveChildNode(0). A level 1 node maps to a level 0 root.
            NodeIndex nodeParentIndex=new NodeIndex();
            nodeParentIndex.Nodeindex = nodeindex.NodeParentindex;
            nodeParentIndex.Nodelevel = nodeindex.Nodelevel - 1;
            nodeParentIndex.NodeParentindex = -1;
            if (nodeindex.Nodelevel == 2)
            {
                // Commands exist only under RTU slaves, so a command's parent is always looked up
                // with parent index 1.
                nodeParentIndex.NodeParentindex = 1;
            }
            Config_Nodes nodeParent = GetNodeByNodeIndex(nodeParentIndex);
            Type type =nodeParent.GetType();
            object[] parameters = new object[] { nodeindex.Nodeindex };
            //先判断是否包含删除节点的使用的接口"iChildNode",如果包含继续执行
            if (type.GetInterface("iChildNode") != null)
            {
                type.GetMethod("RemoveChildNode").Invoke(nodeParent, parameters);
            }
        }
        /// <summary>
        /// 删除所有子节点
        /// </summary>
        /// <param name="nodeindex"></param>
        public void DelAllNodes(NodeIndex nodeindex)
        {
            // Unlike DelNode, the index given here is the parent itself, and all its children are
            // removed if it implements iChildNode.
            Config_Nodes nodeParent = GetNodeByNodeIndex(nodeindex);
            Type type = nodeParent.GetType();
            //先判断是否包含删除节点的使用的接口"iChildNode",如果包含继续执行
            if (type.GetInterface("iChildNode") != null)
            {
                type.GetMethod("RemoveAllChildNodes").Invoke(nodeParent,null);
            }
        }

        /// <summary>
        /// Only Nodeindex is used, as the position among the dt_T645 slaves.
        /// </summary>
        public DT_645TableInfo GetDT_645TableInfo(NodeIndex nodeIndex)
        {
            return dt_T645.dt_T645_Slaves[nodeIndex.Nodeindex].dt_DT645_Table.GetInfo();
        }
        public void SetDT_645TableInfo(NodeIndex nodeIndex, List<ValuesCheck> tableInfoList)
        {
            dt_T645.dt_T645_Slaves[nodeIndex.Nodeindex].dt_DT645_Table.SetInfo(tableInfoList);
        }
        /// <summary>
        /// 设置节点昵称
        /// </summary>
        /// <param name="nodeIndex"></param>
        /// <param name="NickName"></param>
        public void SetNickName(NodeIndex nodeIndex, string NickName)
        {
            try
            {
                // The node is looked up twice, once for its type and once as the target.
                // NodeNickName must be a public property, otherwise GetProperty returns null and
                // the call throws.
                GetNodeByNodeIndex(nodeIndex).GetType().GetProperty("NodeNickName").SetValue(GetNodeByNodeIndex(nodeIndex), NickName, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取节点昵称
        /// </summary>
        /// <param name="nodeIndex"></param>
        /// <returns></returns>
        public string GetNickName(NodeIndex nodeIndex)
        {
            // A null nickname makes the ToString call here throw.
            return GetNodeByNodeIndex(nodeIndex).GetType().GetProperty("NodeNickName").GetValue(GetNodeByNodeIndex(nodeIndex), null).ToString();
        }
        /// <summary>
        /// 序列化配置信息
        /// </summary>
        /// <returns></returns>
        public XmlDocument ToXmlDocument()
        {
            // Output shape: root holds one element per protocol root. RTU slaves nest under
            // modbus_RTU with their commands inside them, and dt_T645 slaves nest under dt_T645.
            // Each element is named by NodeName and carries a NickName attribute.
            XmlDocument xdoc = xmlManager.CreateXmlFile();

            XmlElement elemConfig = xdoc.CreateElement("root");
            xdoc.AppendChild(elemConfig);

            elemConfig.AppendChild( AppendXmlNode(xdoc, modbus.NodeName, modbus.NodeNickName,modbus.Modbus_nodes_spec));

            XmlElement elemmodbus_RTU = AppendXmlNode(xdoc, modbus_RTU.NodeName, modbus_RTU.NodeNickName, modbus_RTU.modbus_RTU_spec);
            elemConfig.AppendChild( elemmodbus_RTU);

            foreach (Modbus_RTU_Slave modbus_RTU_Slave in modbus_RTU.modbus_RTU_slaves)
            {

                XmlElement elemmodbus_RTU_Slave = AppendXmlNode(xdoc, modbus_RTU_Slave.NodeName, modbus_RTU_Slave.NodeNickName, modbus_RTU_Slave.modbus_RTU_slave_spec);
                elemmodbus_RTU.AppendChild(elemmodbus_RTU_Slave);

                foreach (Modbus_RTU_CMD modbus_RTU_CMD in modbus_RTU_Slave.modbus_RTU_CMDs)
                {
                    elemmodbus_RTU_Slave.AppendChild(AppendXmlNode(xdoc, modbus_RTU_CMD.NodeName, modbus_RTU_CMD.NodeNickName, modbus_RTU_CMD.modbus_RTU_CMD_Spec));
                }
            }
            XmlElement elemDT_T645 = AppendXmlNode(xdoc, dt_T645.NodeName, dt_T645.NodeNickName, dt_T645.dt_T645_Spec);
            elemConfig.AppendChild(elemDT_T645);

            foreach (DT_T645_Slave dt_T645_Slave in dt_T645.dt_T645_Slaves)
            {
                XmlElement elemdt_T645_Slave = AppendXmlNode(xdoc, dt_T645_Slave.NodeName, dt_T645_Slave.NodeNickName, dt_T645_Slave.dt_DT645_Slave_Spec);
                // The table element is written only when the slave has at least one value. Each
                // ValueCheck stores Num in decimal and Value in uppercase hex, so 255 becomes
                // "FF".
                if (dt_T645_Slave.dt_DT645_Table.GetInfo().valuesList.Count != 0)
                {
                    XmlElement elemdt_T645_Table = xdoc.CreateElement("DT_T645_Table");

                    foreach (ValuesCheck value in dt_T645_Slave.dt_DT645_Table.GetInfo().valuesList)
                    {
                        XmlElement elemdt_T645_Table_value = xdoc.CreateElement("ValueCheck");
                        elemdt_T645_Table_value.SetAttribute("Num", value.num.ToString());
                        elemdt_T645_Table_value.SetAttribute("Value", value.Value.ToString("X"));
                        elemdt_T645_Table.AppendChild(elemdt_T645_Table_value);
                    }

                    elemdt_T645_Slave.AppendChild(elemdt_T645_Table );
                }
                elemDT_T645.AppendChild(elemdt_T645_Slave);
            }
           
            return xdoc;

        }
        public void SaveFileToXml(string filePath)
        {
            XmlDocument xdoc = ToXmlDocument();
            xdoc.Save(filePath);
        }
        public XmlDocument OpenFileInXml(string filePath)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(filePath);
                // Reached only after Load succeeds, so a file that fails to load leaves the tree
                // as it was. The roots' own specs stay as they are, and the returned document is
                // not read into the nodes here.
                modbus_RTU.RemoveAllChildNodes();
                dt_T645.RemoveAllChildNodes();
                return xdoc;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public XmlNodeList GetXMLChildNodes(XmlDocument xdoc, string xmlTag,string xmlTagChild, int level, int index)
        {
            return xmlManager.GetXMLChildNodes(xdoc, xmlTag, xmlTagChild, level, index);
        }

        /// <summary>
        /// Writes one child element per public property of the spec, named after the property, with
        /// its ToString text in a Value attribute. A property holding null makes ToString throw.
        /// </summary>
        private XmlElement AppendXmlNode(XmlDocument xdoc, string Tag, string NickName, object Spec)
        {
            XmlElement elemConfigChild = xdoc.CreateElement(Tag);
            elemConfigChild.SetAttribute("NickName", NickName);
            foreach (PropertyInfo prop in Spec.GetType().GetProperties())
            {
                string spec_name = prop.Name;
                string spec_value = prop.GetValue(Spec, null).ToString();

                XmlElement elem_spec = xdoc.CreateElement(spec_name);
                elem_spec.SetAttribute("Value", spec_value);

                elemConfigChild.AppendChild(elem_spec);
            }
            return elemConfigChild;
        }
       public byte[] GetDatas()
        {
            // Layout: modbus spec, then modbus_RTU spec, then one byte with the command count over
            // all RTU slaves, then every command's spec in slave order. After that come the
            // dt_T645 spec, one byte with its slave count, and each slave's spec followed by its
            // table. SetDatas reads this same order.
            byte[] tSendDatas = modbus.Modbus_nodes_spec.GetValueBytes();
            tSendDatas = ByteConcat(tSendDatas, modbus_RTU.modbus_RTU_spec.GetValueBytes());//11字节

            byte[] bcmds=new byte[1];
            foreach (Modbus_RTU_Slave slave in modbus_RTU.modbus_RTU_slaves)
            {
                // Commands from all slaves share one count; the slave each one belongs to is
                // carried in the command's own bytes, as SetDatas reads them.
                bcmds[0] += (byte)slave.modbus_RTU_CMDs.Count;
            }
            tSendDatas = ByteConcat(tSendDatas, bcmds);
            foreach (Modbus_RTU_Slave slave in modbus_RTU.modbus_RTU_slaves)
            {
                foreach (Modbus_RTU_CMD cmd in slave.modbus_RTU_CMDs)
                {
                    tSendDatas = ByteConcat(tSendDatas, cmd.modbus_RTU_CMD_Spec.GetValueBytes());
                }
            }
            tSendDatas = ByteConcat(tSendDatas, dt_T645.dt_T645_Spec.GetValueBytes());

            byte[] bs = new byte[1];
            // The slave count is cast to a single byte.
            bs[0] = (byte)dt_T645.dt_T645_Slaves.Count;
            tSendDatas = ByteConcat(tSendDatas, bs);

            foreach (DT_T645_Slave slave in dt_T645.dt_T645_Slaves)
            {
                tSendDatas = ByteConcat(tSendDatas, slave.dt_DT645_Slave_Spec.GetValueBytes());
                tSendDatas = ByteConcat(tSendDatas, slave.dt_DT645_Table.GetValueBytes());
            }

            return tSendDatas;
        }
       public void SetDatas(byte[] datas)
       {
           // Starts from fresh roots so the decoded nodes are not added to the current tree.
           Init();
           int datacount = 0;
           // Fixed sizes: 24 bytes for modbus and 11 for modbus_RTU, which puts the command count
           // byte at offset 35.
           modbus.Modbus_nodes_spec.SetValueBytes(HexStringToByte.MyByteTakeSpecial(datas, datacount, 24));
           datacount += 24;
           modbus_RTU.modbus_RTU_spec.SetValueBytes(HexStringToByte.MyByteTakeSpecial(datas, datacount, 11));
           datacount += 11;

           // Each command is 12 bytes, starting right after the count byte. Its first byte is the
           // RTU slave id, and commands are grouped under slaves by that id.
           for (int i = 0; i < datas[datacount]; i++)
           {
               string SlaveID = datas[datacount + 1 + i * 12].ToString();

               byte nodeid = datas[datacount + 1 + i * 12];
               // The id is removed from modbus_RTU_slave_NodeID before any slave is created for
               // it.
               modbus_RTU.modbus_RTU_slave_NodeID.Remove(nodeid);

               // With no slaves yet, one is created for this id. The next check adds a slave only
               // when none has a Slave_ID equal to the id's decimal text; for example, byte 5
               // matches "5".
               if (modbus_RTU.modbus_RTU_slaves == null | modbus_RTU.modbus_RTU_slaves.Count == 0)
               {
                   List<byte> nodeids = new List<byte>();
                   nodeids.Add(nodeid);
                   modbus_RTU.modbus_RTU_slaves.Add(new Modbus_RTU_Slave(nodeids));
               }
               if (modbus_RTU.modbus_RTU_slaves.Where(slave => slave.modbus_RTU_slave_spec.Slave_ID == SlaveID).FirstOrDefault() == null)
               {
                   List<byte> nodeids = new List<byte>();
                   nodeids.Add(datas[datacount + 1 + i * 12]);
                   modbus_RTU.modbus_RTU_slaves.Add(new Modbus_RTU_Slave(nodeids));
               }
               Modbus_RTU_Slave slave1 = modbus_RTU.modbus_RTU_slaves.Where(slave => slave.modbus_RTU_slave_spec.Slave_ID == SlaveID).FirstOrDefault();

               // The whole 12-byte block, including the id byte, becomes the command's spec.
               Modbus_RTU_CMD cmd = new Modbus_RTU_CMD(SlaveID);
               cmd.modbus_RTU_CMD_Spec.SetValueBytes(HexStringToByte.MyByteTakeSpecial(datas, (datacount + 1 + i * 12), 12));
               slave1.modbus_RTU_CMDs.Add(cmd);
           }
           // Skips the count byte and all commands. For example, 3 commands give 35 + 1 + 36 = 72,
           // so the dt_T645 spec is bytes 72–79, the slave count is byte 80 and the first slave
           // starts at 81.
           datacount = (datacount + 1 + datas[datacount] * 12);
           dt_T645.dt_T645_Spec.SetValueBytes(HexStringToByte.MyByteTakeSpecial(datas, datacount, 8));
           datacount += 8;
           int slaveCount = datas[datacount];
           datacount += 1;
           for (int i = 0; i < slaveCount; i++)
           {
               // Each slave is built with a new DT_T645 as its argument, not with the dt_T645 root
               // it is added to.
               DT_T645_Slave slave1 = new DT_T645_Slave(new DT_T645());
               slave1.dt_DT645_Slave_Spec.SetValueBytes(HexStringToByte.MyByteTakeSpecial(datas, datacount, 10));
               // Each slave has a 10-byte spec whose byte at offset 6 gives the table's row count,
               // at 3 bytes per row. For example, 4 rows make 12 table bytes, so the next slave
               // starts 22 bytes later.
               slave1.dt_DT645_Table.SetValueBytes(HexStringToByte.MyByteTakeSpecial(datas, (datacount+10), datas[datacount + 6] * 3));
               datacount = (datacount + 10 + datas[datacount + 6] * 3);
               dt_T645.dt_T645_Slaves.Add(slave1);
           }
       }

       /// <summary>
       /// Returns a new array holding both inputs in order, and neither input is changed.
       /// </summary>
       public byte[] ByteConcat(byte[] bValues , byte[] bValue)
       {
           return bValues.Concat(bValue).ToArray();
       }
    }
}
