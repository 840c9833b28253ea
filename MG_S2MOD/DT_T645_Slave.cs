/*
 * Models one slave device under a DT_T645 node. Each slave owns a DT_T645_Table and a
 * DT_T645_Slave_Spec that holds the address, protocol version, preamble flag and response timeout.
 * Version and preamble changes made on the spec are written into the table, and the spec's
 * GetValueBytes reads the version and register count back from that table. SetValueBytes expects
 * the address in bytes 0-5, the flag byte at 7 and the timeout at 8-9. Disposing the slave
 * disposes its table.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MG_S2TOOLS;

namespace MG_S2MOD
{
    public class DT_T645_Slave : Config_Nodes, IDisposable
    {
        public DT_T645_Slave_Spec dt_DT645_Slave_Spec;
        public DT_T645_Table dt_DT645_Table;

        private DT_T645 _dT_T645;
        public DT_T645_Slave(DT_T645 dT_T645)
        {
            this._dT_T645 = dT_T645;
            this.dt_DT645_Slave_Spec = new DT_T645_Slave_Spec(this);
            // The table is created before the spec defaults below are assigned, because the
            // Version and PreambleEnable setters write into this table.
            dt_DT645_Table = new DT_T645_Table((byte)Version_Type.版本2007); 

            dt_DT645_Slave_Spec.Slave_ID = "01";             
            dt_DT645_Slave_Spec.Version = Version_Type.版本2007;
            dt_DT645_Slave_Spec.PreambleEnable = Preamble_Config_Enable.启用;
            dt_DT645_Slave_Spec.Respond_OutTime = "500";
        }
        private string _nodeNickName = "DL/T645 Slave";
        private string _nodeAttribute = "DT_T645_Slave";
        private string _nodeName = "DT_T645_Slave";

        /// <summary>
        /// Holds one flag per entry of Items, all true. Items, Remarks and ItemsEnable are parallel
        /// arrays: index i of each describes the same setting.
        /// </summary>
        bool[] ItemsEnable = new bool[] { true, true, true, true };
        public static readonly string[] Items = new string[]
        {
            "Slave Address(从站地址)：", 
            "DL/T Protocol version(从站支持的DL/T协议版本)：",
            "Preamble config(前导码配置功能使能)：",
            "Response Timeout Time(从站响应超时时间)(ms)：",
        };

        public static readonly string[] Remarks = new string[]
        {
            "Slave Address(从站地址)",
            "Protocol version(协议版本)", 
            "Preamble config(前导码配置)", 
            ""
        };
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
            // Copies the static arrays into new lists but passes the live slave spec, so edits
            // made through the returned spec change this slave.
            return new ItemsInfo() { item = Items.ToList(), itemEnable = ItemsEnable.ToList(), remark = Remarks.ToList(), spec = dt_DT645_Slave_Spec };
        }


        #region IDispose接口成员
        /// <summary>
        /// Explicit disposal frees the table and suppresses the finalizer. The finalizer passes
        /// false and leaves the table alone, as in the standard dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~DT_T645_Slave()
        {
            Dispose(false);
        }
        private bool disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            // This flag makes repeated Dispose calls do nothing, so the table is disposed at most
            // once.
            if (disposed)
            {
                return; 
            }

            if (disposing) dt_DT645_Table.Dispose();             

            disposed = true;
        }

        #endregion
    }
    
    public class DT_T645_Slave_Spec : Config_Nodes_Spec
    {
        /// <summary>
        /// Back-reference to the owning slave, used to reach its table when version or preamble
        /// change and when the bytes are built.
        /// </summary>
        private DT_T645_Slave dt_T645_Slave;

        private string _slave_ID;
        private byte _version;
        private byte _preamble_Enable;
        private ushort _respond_OutTime;

        public DT_T645_Slave_Spec(DT_T645_Slave dt_T645_Slave)
        {
            this.dt_T645_Slave = dt_T645_Slave;
        }

        #region 节点配置参数
        //从站地址0 
        public string Slave_ID
        {
            get
            {
                return _slave_ID;    
            }
             set
            {
                // The whole string must be hex digits, because \A and \z anchor both ends, and an
                // empty string already fails here. The length must then be even and at most 12:
                // "0102" passes and "012" fails.
                string patt = @"\A[a-fA-F0-9]+\z";
                if (!Regex.IsMatch(value, patt))
                {
                    throw new Exception("The address is a Hexadecimal number（地址为十六进制数）！");
                }

                if (value.Length % 2 == 1 | value.Length < 1 | value.Length > 12)
                {
                    throw new Exception("Address length is 2-12 characters, and is even（地址长度为2——12个字符，且为双数）");
                }
                _slave_ID = value;
            }

        }
        //版本
        public Version_Type Version
        {
            get { return (Version_Type)_version; }
            set 
            { 
                _version = (byte)value;
                // Keeps the table in step, because GetValueBytes reads the version from the table
                // to choose the padding.
                dt_T645_Slave.dt_DT645_Table.Version = _version;
            }
        }

        //引导符配置
        public Preamble_Config_Enable PreambleEnable 
        {
            get { return (Preamble_Config_Enable)_preamble_Enable; }
            set 
            { 
                // The byte is stored here and also written to the table; GetValueBytes takes this
                // field for bit 1 of the flag byte.
                _preamble_Enable = (byte)value;
                dt_T645_Slave.dt_DT645_Table.PreambleEnable = _preamble_Enable;
            }
        }
        //从站超时参数
        public string Respond_OutTime
        {
            get { return _respond_OutTime.ToString(); }
            set 
            {
                try
                {
                    // Parses the text as a 16-bit unsigned value: "500" stores 500, while "-1" or
                    // "70000" raises the range message.
                    _respond_OutTime = Convert.ToUInt16(value);
                }
                catch (ArgumentException ex)
                {
                    throw ex;
                }
                catch (FormatException)
                {
                    throw new FormatException("The format of the response timeout is not correct（从站响应超时时间格式不正确）");
                }
                catch (OverflowException)
                {
                    throw new OverflowException("Response timeout time range must between 0-65535（从站响应超时时间范围在（0——65535）之间）");
                }
            }
        }      
        #endregion
        #region 底层数据获取
        //当前数组增加新的数组段
        private byte[] ByteConcat(byte[] bValues, byte[] bValue)
        {
            //将二者联合放入新的内存数组
            return bValues.Concat(bValue).ToArray();
        }
        #region 获取字节数组形式的有效值
        public byte[] GetValueBytes()
        {
            byte[] buffer = new byte[0];

            string str = "";
            // Pads the address on the left to 12 hex characters, with 'A' for version 1997 and '0'
            // for version 2007. For example, "01" becomes "AAAAAAAAAA01" or "000000000001".
            switch(dt_T645_Slave.dt_DT645_Table.GetInfo()._versionType)
            {
                case Version_Type.版本1997:
                    str = _slave_ID.PadLeft(12, 'A'); 
                    break;
                case Version_Type.版本2007:
                    str = _slave_ID.PadLeft(12, '0');
                    break; 
            }
           
            byte[] bAddress = HexStringToByte.HexToByte(str);   //将从站地址转换为字节数组
            // Reversed so that the last address pair comes first, as in "...01" giving 01 at byte
            // 0.
            Array.Reverse(bAddress); //翻转,DTL-645从站地址是高位在后面

            buffer = ByteConcat(buffer, bAddress); //从站地址
            byte[] register_Num = new byte[1];
            // Stores the number of entries in the table's values list. SetValueBytes skips this
            // byte.
            register_Num[0] = (byte)(dt_T645_Slave.dt_DT645_Table.GetInfo().valuesList.Count); //寄存器数量   
            buffer = ByteConcat(buffer, register_Num); //从站寄存器数量

            byte[] bCmd = new byte[1];
            // Bit 0 carries the version and bit 1 carries the preamble flag. For example, version
            // byte 1 and preamble byte 1 give 1 | (1 << 1) = 3.
            bCmd[0] = (byte)(_version | (_preamble_Enable << 1));
            buffer = ByteConcat(buffer, bCmd); 

            // Writes the timeout as two bytes in the machine's byte order; SetValueBytes reads it
            // from offset 8.
            buffer = ByteConcat(buffer, BitConverter.GetBytes(_respond_OutTime)); //Respond_OutTime

            return buffer;
        }
        #endregion
        #region 通过字节数组形式设置有效值
        public void SetValueBytes(byte[] datas)
        {
            // Takes the six address bytes and reverses them back to written order before they are
            // turned into hex. The value goes through the Slave_ID setter, so padding such as
            // leading 'A's is valid hex and is kept.
            byte[] newData = HexStringToByte.MyByteTakeSpecial(datas, 0, 6);
            Array.Reverse(newData); //翻转,DTL-645从站地址是高位在后面

            Slave_ID = HexStringToByte.ToHexString(newData);
            // Uses only bits 0 and 1 of byte 7. Version is set before the preamble flag, and each
            // setter writes into the table.
            Version = (Version_Type)(datas[7] & 1);
            PreambleEnable = (Preamble_Config_Enable)((datas[7] >> 1) & 1);
            Respond_OutTime = BitConverter.ToUInt16(datas, 8).ToString();              
        }
        #endregion
        #endregion
    }
}
