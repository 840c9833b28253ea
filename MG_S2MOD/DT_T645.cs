/*
 * Models a serial master node that holds its port settings in DT_T645_Spec, an ordered list of
 * DT_T645_Slave children, and the label, enable and remark arrays that GetItemsInfo returns. The
 * constructor fills the spec with a 9600 baud rate, a 20 ms send interval and double-precision
 * data in format 2. Children are added and removed through the iChildNode methods, and each
 * removed slave is disposed first. The spec writes its settings to an 8-byte block with
 * GetValueBytes and reads the same layout back with SetValueBytes. Both of its data type and
 * transmission order setters keep those two values consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MG_S2MOD
{
    public class DT_T645:Config_Nodes,iChildNode
    {
        public DT_T645_Spec dt_T645_Spec;
        private List<string> slave_IDS; //避免主机的设备地址相同（报文解析）

        public List<DT_T645_Slave> dt_T645_Slaves; 
        private string _nodeNickName = "DT/T645 (COM2)";
        private string _nodeAttribute = "DT_T645";
        private string _nodeName = "DT_T645";

        /// <summary>
        /// Holds one flag per entry of Items, all true, so every setting is marked usable; the
        /// indexes must line up with Items and Remarks.
        /// </summary>
        bool[] ItemsEnable = new bool[] { true, true, true, true };
        /// <summary>
        /// Items, Remarks and ItemsEnable are parallel arrays: index i of each describes the same
        /// setting, in the order baud rate, send interval, data type, transmission order.
        /// </summary>
        public static readonly string[] Items = new string[]
        {
            "Baud rate(串口波特率)：", 
            "Message sending interval(报文发送间隔)(ms)：", 
            "Data type（数据类型）",
            "Transmission order(传输顺序)",
        };

        public static readonly string[] Remarks = new string[]
        {
            "The Serial port baud rate:Default value is 9600 (串口波特率：默认9600).",
            "The Message sending interval:Default value is 20ms,it is the time interval of sending the communication message after receiving the data from the slave station. (报文发送间隔：默认20ms，即完成从站数据接收后，再发送通讯报文的时间间隔).",
            "Data type:If choose longint, the actual value = collection value /1000 (数据类型：长整型时，实际值=采集值/1000).",
            "Transmission order: each character represents a byte (传输顺序：每个字符表示一个字节)."
        };

        public DT_T645()
        {
            this.dt_T645_Spec = new DT_T645_Spec();
            dt_T645_Spec.Serial_Baud_Rate = Serial_Baud_Rate_645Type.波特率9600;
            // The interval is given as text and parsed by the setter, so "20" is stored as the
            // number 20.
            dt_T645_Spec.Usart2_Send_Pitch = "20";
            dt_T645_Spec.data_format = Data_format.格式2;
            // The data_type setter rechecks data_format; with double precision, the format 2 set
            // just before is below 9 and is kept as it is.
            dt_T645_Spec.data_type = Data_type.双精度浮点型;

            slave_IDS = new List<string>();
            this.dt_T645_Slaves = new List<DT_T645_Slave>();
        }
        public override string NodeNickName
        {
            get { return _nodeNickName; }
            set { _nodeNickName = value; }
        }

        public override string NodeAttribute
        {
            get { return _nodeAttribute; }
        }

        public override string NodeName
        {
            get { return _nodeName; }
        }

        public override ItemsInfo GetItemsInfo()
        {
            // Copies the static arrays into new lists on each call but passes the live
            // dt_T645_Spec, so edits made through the returned spec change this node.
            return new ItemsInfo() { item = Items.ToList(), itemEnable = ItemsEnable.ToList(), remark = Remarks.ToList(), spec = dt_T645_Spec };
        }

        #region IChildNode接口成员
        /// <summary>
        /// Disposes the slave before removing it so its table is released; an index outside the
        /// list throws ArgumentOutOfRangeException from the list indexer.
        /// </summary>
        public void RemoveChildNode(int index)
        {
            dt_T645_Slaves[index].Dispose();
            dt_T645_Slaves.RemoveAt(index);
        }

        public string AddChildNode()
        {
            // The slave keeps a reference to this node. Every new slave starts with the same
            // nickname, so the returned names can repeat.
            DT_T645_Slave dT_T645_Slave = new DT_T645_Slave(this);
            dt_T645_Slaves.Add(dT_T645_Slave);
            return dT_T645_Slave.NodeNickName;
        }

        public void RemoveAllChildNodes()
        {
            // Disposes every slave before emptying the list, so no table is left undisposed.
            foreach (var item in dt_T645_Slaves)
            {
                item.Dispose();
            }
            dt_T645_Slaves.Clear();
        }
        #endregion      
    }

    /// <summary>
    /// Each setting is stored in a raw numeric field so GetValueBytes can write it directly; the
    /// public properties convert between these fields and enums or strings.
    /// </summary>
    public class DT_T645_Spec : Config_Nodes_Spec
    {
        //Usart2_Send_Pitch 间隔发包时间, 串口2发送时的时间间隔, ms
        private int _serial_Baud_Rate; //波特率
        private ushort _usart2_Send_Pitch; //发送间隔
        private int _data_type; //数据类型
        private int _data_format; //传输顺序

        public Serial_Baud_Rate_645Type Serial_Baud_Rate 
        { 
            get 
            {
                return (Serial_Baud_Rate_645Type)_serial_Baud_Rate;
            }
            set
            {
                _serial_Baud_Rate = (int)value;
            }
        }

        public string Usart2_Send_Pitch
        {
            get
            {
                return _usart2_Send_Pitch.ToString();
            }
            set
            {
                // Parses the text as a 16-bit unsigned value: "abc" raises the format message and
                // "70000" or "-1" raises the 0-65535 range message.
                try
                {
                    _usart2_Send_Pitch = Convert.ToUInt16(value);
                }
                catch (ArgumentException ex)
                {
                    throw ex;
                }
                catch (FormatException)
                {
                    throw new FormatException("The interval of sending Message is not right(串口2数据包发送间隔值格式不正确)");
                }
                catch (OverflowException)
                {
                    throw new OverflowException("Message sending interval range is 0 to 65535(串口2数据包发送间隔范围在（0-65535）之间)");
                }
            }
        }

        public Data_type data_type
        {
            get
            {
                return (Data_type)_data_type;
            }
            set
            {
                // The value is stored before the check, so the rule below tests the new type
                // against the current order.
                _data_type = (int)value;

                // Type and order are coupled: single precision allows only formats numbered 9 and
                // above, and every other type allows only formats below 9. For example, switching
                // to single precision while format 2 is stored moves it to format 9.
                if (data_type == Data_type.单精度浮点型)//当高精度为单精度时，8/9/10/11/12传输顺序格式可选项
                {
                    if ((int)data_format < 9)
                    {
                        data_format = Data_format.格式9;
                    }       
                }
                else
                {
                    if ((int)data_format >=9)
                    {
                        data_format =Data_format.格式2;
                    }
                }
            }
        }

        public Data_format data_format
        {
            get
            {
                return (Data_format)_data_format;
            }
            set
            {
                // After storing, this applies the same rule as data_type. The corrective
                // assignment re-enters this setter once, and the new value already meets the rule,
                // so the recursion stops there.
                _data_format = (int)value;

                if (data_type == Data_type.单精度浮点型)//当高精度为单精度时，8/9/10/11/12传输顺序格式可选项
                {
                    if ((int)data_format < 9)
                    {
                        data_format = Data_format.格式9;
                    }
                }
                else
                {
                    if ((int)data_format >= 9)
                    {
                        data_format = Data_format.格式2;
                    }
                }
            }
        }
    
        //当前数组增加新的数组段
        private byte[] ByteConcat(byte[] bValues, byte[] bValue)
        {
            //将二者联合放入新的内存数组
            return bValues.Concat(bValue).ToArray();
        }
        #region 获取字节数组形式的有效值
        /// <summary>
        /// Builds the 8-byte block: bytes 0-3 hold the baud-rate value, 4-5 the send interval, 6
        /// the data type and 7 the transmission order. BitConverter uses the machine's byte order,
        /// so 20 ms becomes 14 00 on a little-endian machine.
        /// </summary>
        public byte[] GetValueBytes()
        {
            byte[] buffer = new byte[0];
            // bData is reused for both single bytes. This works because Concat followed by ToArray
            // copies its content into the new buffer before bData is overwritten.
            byte[] bData = new byte[1];

            buffer = ByteConcat(buffer, BitConverter.GetBytes(_serial_Baud_Rate)); //Serial_Baud_Rate 波特率

            buffer = ByteConcat(buffer, BitConverter.GetBytes(_usart2_Send_Pitch)); //Usart2_Send_Pitch 间隔发包时间
            bData[0] = (byte)_data_type; //data_type 数据类型
            buffer = ByteConcat(buffer, bData);

            bData[0] = (byte)_data_format;
            buffer = ByteConcat(buffer, bData); //data_format 传输顺序
            return buffer;
        }
        #endregion

        #region 通过字节数组形式设置有效值
        /// <summary>
        /// Reads the layout written by GetValueBytes, so datas needs at least 8 bytes. The interval
        /// goes back through the string setter and is parsed again.
        /// </summary>
        public void SetValueBytes(byte[] datas)
        {
            Serial_Baud_Rate = (Serial_Baud_Rate_645Type)(BitConverter.ToUInt32(datas,0));     
            Usart2_Send_Pitch = (BitConverter.ToUInt16(datas, 4)).ToString(); 
            // The type is applied before the order, so a stored order that conflicts with the type
            // is corrected by the data_format setter on the next line.
            data_type = (Data_type)datas[6]; 
            data_format = (Data_format)datas[7]; 
        }
        #endregion
    }
}
