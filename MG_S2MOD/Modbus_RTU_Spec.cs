/*
 * Holds the port-level settings and packs part of them into an 11-byte record. The Serial1_Mode
 * setter switches which of entries 5, 6 and 7 the parent shows, and choosing slave mode also
 * removes every slave child. The Parity_Mode setter overwrites the stop bits. data_length and
 * stop_num are kept as strings and are not part of the byte record.
 */
using System;
using System.Linq;

namespace MG_S2MOD
{
    /// <summary>
    /// Modbus RTU节点属性参数结构
    /// </summary>
    public class Modbus_RTU_Spec : Config_Nodes_Spec
    {
        /// <summary>
        /// 串口1工作模式
        /// </summary>
        private byte[] _Serial1_Mode = new byte[1];

        /// <summary>
        /// Parent node; Serial1_Mode writes its ItemsEnable and calls its RemoveAllChildNodes.
        /// </summary>
        private Modbus_RTU modbus_RTU;

        public Modbus_RTU_Spec(Modbus_RTU modbus_RTU)
        {
            this.modbus_RTU = modbus_RTU;
        }

        /// <summary>
        /// 串口1工作模式
        /// </summary>
        public Serial1_Mode_Type Serial1_Mode
        {
            get
            {
                return (Serial1_Mode_Type)this._Serial1_Mode[0];
            }
            set
            {
                // The mode byte is stored before the page entries are toggled.
                this._Serial1_Mode[0] = (byte)value;
                //主站模式
                if (value == Serial1_Mode_Type.Modbus_RTU_MasterMode主站模式)
                {
                    // Master mode shows the send interval (5) and hides slave address (6) and
                    // response delay (7).
                    modbus_RTU.ItemsEnable[5] = true;
                    modbus_RTU.ItemsEnable[6] = false;
                    modbus_RTU.ItemsEnable[7] = false;
                }
                //从站模式
                else
                {
                    // Slave mode reverses the entries and then removes all slaves and their
                    // commands, which also resets the address pool to 1..247.
                    modbus_RTU.ItemsEnable[5] = false;
                    modbus_RTU.ItemsEnable[6] = true;
                    modbus_RTU.ItemsEnable[7] = true;
                    //删除子节点所有内容
                    modbus_RTU.RemoveAllChildNodes();
                }

            }
        }

        /// <summary>
        /// 串口波特率
        /// </summary>
        private Int32 _Serial_Baud_Rate;

        public Serial_Baud_Rate_Type Serial_Baud_Rate
        {
            get 
            {
                return (Serial_Baud_Rate_Type)this._Serial_Baud_Rate;
            }
            set 
            {
                // The enum value is the rate itself, for example 19200, stored as Int32 so
                // GetValueBytes writes four bytes.
                this._Serial_Baud_Rate = (Int32)value; 
            }
        }

        /// <summary>
        /// 数据位
        /// </summary>
        private string _data_length;

        public string data_length
        {
            get
            {
                return _data_length;
            }
            set
            {
                _data_length = value;
            }
        }

        /// <summary>
        /// 奇偶校验
        /// </summary>
        private byte[] _Parity_Mode = new byte[1];

        public Parity_Mode_Type Parity_Mode
        {
            get
            {
                return (Parity_Mode_Type)this._Parity_Mode[0];
            }
            set
            {
                //无校验下停止位默认为2位
                if (value == Parity_Mode_Type.None无校验)
                {
                    // No parity sets stop bits to "2" and odd or even parity sets "1"; a later
                    // stop_num assignment overrides this.
                    _stop_num = "2";
                }
                //有校验下停止位默认为1位
                else if (value == Parity_Mode_Type.Odd奇校验 || value == Parity_Mode_Type.Even偶校验)
                {
                    _stop_num = "1";
                }
                this._Parity_Mode[0] = (byte)value;
            }
        }

        /// <summary>
        /// 停止位
        /// </summary>
        private string _stop_num;

        public string stop_num
        {
            get
            {
                return _stop_num;
            }
            set
            {
                _stop_num = value;
            }
        }

        /// <summary>
        /// 报文发送间隔
        /// </summary>
        private UInt16 _Send_Pitch;

        public string Send_Pitch
        {
            get
            {
                return this._Send_Pitch.ToString();
            }
            set
            {
                try
                {
                    // Decimal only, 0 to 65535.
                    _Send_Pitch = System.Convert.ToUInt16(value);
                }
                catch (FormatException)
                {
                    throw new FormatException("Input must be a number(输入必须为数字)");
                }
                catch (OverflowException)
                {
                    throw new OverflowException("Message sending interval range is 0 to 65535(报文发送间隔范围为0-65535)");
                }
            }
        }

        /// <summary>
        /// 从站号
        /// </summary>
        private Byte[] _Slave_ID = new Byte[1];

        public string Slave_ID
        {
            get
            {
                return this._Slave_ID[0].ToString();
            }
            set
            {
                try
                {
                    // Convert.ToByte limits to 0 to 255 and the check narrows to 247, with 0
                    // accepted. The OverflowException thrown inside is caught below and rethrown
                    // with the same message.
                    Byte id = System.Convert.ToByte(value);
                    if (id > 247)
                    {
                        throw new OverflowException("Slave address range is 0-247(从站号范围为0-247)");
                    }
                    // Kept only here; unlike the child slaves' addresses, it is not tied to the
                    // parent's address pool.
                    this._Slave_ID[0] = id;
                }
                catch (FormatException)
                {
                    throw new FormatException("Input must be a number(输入必须为数字)");
                }
                catch (OverflowException)
                {
                    throw new OverflowException("Slave address range is 0-247(从站号范围为0-247)");
                }
            }
        }

        /// <summary>
        /// 从站响应延时
        /// </summary>
        private UInt16 _Respond_Delay;

        public string Respond_Delay
        {
            get
            {
                return this._Respond_Delay.ToString();
            }
            set
            {
                try
                {
                    _Respond_Delay = System.Convert.ToUInt16(value);
                }
                catch (FormatException)
                {
                    throw new FormatException("Input must be a number(输入必须为数字)");
                }
                catch (OverflowException)
                {
                    throw new OverflowException("Response latency from the slave range is 0-65535(响应延时范围为0-65535)");
                }
            }
        }

        private byte[] ByteConcat(byte[] bValues, byte[] bValue)
        {
            return bValues.Concat(bValue).ToArray();
        }

        /// <summary>
        /// Record layout: [0] mode, [1-4] baud rate, [5] parity, [6-7] send interval, [8] slave
        /// address, [9-10] response delay, 11 bytes in all. Multi-byte values use BitConverter's
        /// machine byte order, so on a little-endian machine 19200 (0x4B00) is written as 00 4B 00
        /// 00.
        /// </summary>
        public byte[] GetValueBytes()
        {
            byte[] returnBytes = new byte[0];
            returnBytes = ByteConcat(returnBytes, this._Serial1_Mode);
            returnBytes = ByteConcat(returnBytes, BitConverter.GetBytes(this._Serial_Baud_Rate));
            returnBytes = ByteConcat(returnBytes, this._Parity_Mode);
            returnBytes = ByteConcat(returnBytes, BitConverter.GetBytes(this._Send_Pitch));
            returnBytes = ByteConcat(returnBytes, this._Slave_ID);
            returnBytes = ByteConcat(returnBytes, BitConverter.GetBytes(this._Respond_Delay));
            
            return returnBytes;
        }

        public void SetValueBytes(byte[] datas)
        {
            // The mode is applied first; a slave-mode byte removes all child slaves before the
            // other fields load.
            Serial1_Mode = (Serial1_Mode_Type)datas[0];
            // The four bytes are read as UInt32 and cast to the enum, mirroring the Int32 written
            // by GetValueBytes.
            Serial_Baud_Rate = (Serial_Baud_Rate_Type)BitConverter.ToUInt32(datas, 1);
            // The parity setter also resets stop bits, so after a load stop_num follows the
            // parity, since the record holds no stop bits.
            Parity_Mode = (Parity_Mode_Type)datas[5];
            Send_Pitch = BitConverter.ToUInt16(datas, 6).ToString();
            Slave_ID = datas[8].ToString();
            // Bytes 9 and 10 are passed as a decimal string and checked again by the setter.
            Respond_Delay = BitConverter.ToUInt16(datas, 9).ToString();
        }
    }
}
