/*
 * Describes the Modbus-TCP server node of the configuration: its display labels, remarks and
 * default network settings, plus a spec object that checks each setting when it is assigned.
 * Modbus_Nodes_Spec keeps MAC, IP, mask, gateway, two ports and a watchdog time in typed fields
 * behind string properties, and packs them into a 24-byte block or reads them back from one.
 * GetItemsInfo hands the labels, enable flags, remarks and the live spec to the caller together.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;

namespace MG_S2MOD
{
    public class Modbus:Config_Nodes
    {
        /// <summary>
        /// Items, Remarks and ItemsEnable each have seven entries, one per setting, in the same
        /// order.
        /// </summary>
        public static readonly string[] Items = { "MAC Address(MAC地址)：", "IP  Address(IP地址)：", "Subnet mask(子网掩码)：", "Gateway(网关)：", "ModbusTCP port（ModbusTCP端口号）：", "Download port(通讯配置TCP端口号)：", "Watchdog Time(看门狗时间(S))：" };
        public static readonly string[] Remarks = { "When the MAC Set 00:00:00:00:00:00 ,represent that you don't want to change the MAC(MAC全为0，表示不更改MAC).",
    "IP Address(IP地址)","Subnet mask(子网掩码)","Gateway(网关)","ModbusTCP port(ModbusTCP端口号)","Download port(通讯配置TCP端口号)","Watchdog Time(看门狗时间(S))"};


        public Modbus_Nodes_Spec Modbus_nodes_spec;
        private bool[] ItemsEnable = { true, true, true, true, true, true, true };
        public Modbus()
        {
            NodeNickName = "Modbus-TCP Server";
            Modbus_nodes_spec = new Modbus_Nodes_Spec();
            // Defaults go through the checking setters, and they must run before any getter, since
            // the address getters call ToString on fields that are null until set.
            Modbus_nodes_spec.MAC_ADDRESS = "00:00:00:00:00:00";
            Modbus_nodes_spec.IP_ADDRESS = "192.168.1.254";
            Modbus_nodes_spec.SUBNET_MASK = "255.255.255.0";
            Modbus_nodes_spec.GETEWAY = "192.168.1.1";
            Modbus_nodes_spec.ModbusTCP_Port = "502";
            Modbus_nodes_spec.ConfigTCP_Port = "1024";
            Modbus_nodes_spec.ConfigTCP_WatchdogTime = "120";

        }
        public override string NodeName
        {
            get { return "Modbus"; }
        }

        public override string NodeAttribute
        {
            get { return "Modbus"; }
        }

        public override string NodeNickName
        {
            get;
            set;
        }
        public override ItemsInfo GetItemsInfo()
        {
            ItemsInfo items = new ItemsInfo();
            // ToList copies the arrays, but spec is this node's own object, so edits made through
            // it change this node.
            items.item = Items.ToList();
            items.itemEnable = ItemsEnable.ToList();
            items.remark = Remarks.ToList();
            items.spec = Modbus_nodes_spec;
            return items;
        }
    }
    public class Modbus_Nodes_Spec : Config_Nodes_Spec
    {
        private string _MAC_ADDRESS;
        private IPAddress _IP_ADDRESS;
        private IPAddress _SUBNET_MASK;
        private IPAddress _GETWAY;
        private UInt16 _ModbusTCP_Port;
        private UInt16 _ConfigTCP_PORT;
        private UInt16 _ConfigTCP_WatchdogTime;
        public string MAC_ADDRESS
        {
            get { return _MAC_ADDRESS; }
            set
            {
                string pattern = @"^([0-9a-fA-F]{2})((:[0-9a-fA-F]{2}){5})$";//匹配Mac地址格式：0B:2F:AB:CD:EF:45
                // Only colon-separated pairs are accepted; a null value makes Regex.IsMatch throw
                // before the message below is reached.
                if (!Regex.IsMatch(value, pattern))
                {
                    throw new Exception("The modified MAC address values are not correct（修改的MAC地址不正确）！");
                }
                _MAC_ADDRESS = value;
            }
        }
        public string IP_ADDRESS
        {
            get { return _IP_ADDRESS.ToString(); }
            set
            {
                IPAddress tempip;
                // IPAddress.TryParse also accepts short forms such as "10.1" and IPv6 text, so the
                // check for exactly four dot-separated parts limits input to full dotted IPv4 and
                // keeps GetAddressBytes at four bytes.
                if (!IPAddress.TryParse(value, out tempip) || value.Split('.').Length != 4)
                { throw new Exception("IP address of the input is not correct（IP地址输入不正确）！"); }
                _IP_ADDRESS = tempip;
            }
        }
        public string SUBNET_MASK
        {
            get { return _SUBNET_MASK.ToString(); }
            set
            {
                IPAddress tempip;
                if (!IPAddress.TryParse(value, out tempip)|| value.Split('.').Length != 4)
                { throw new Exception("Subnet mask input format is not correct（子网掩码格式输入不正确）！"); }
                _SUBNET_MASK = tempip;
            }
        }
        public string GETEWAY
        {
            get { return _GETWAY.ToString(); }
            set
            {
                IPAddress tempip;
                if (!IPAddress.TryParse(value, out tempip) || value.Split('.').Length != 4)
                { throw new Exception("The gateway address input is not correct（网关地址输入不正确）！"); }
                _GETWAY = tempip;
            }
        }
        public string ModbusTCP_Port
        {
            get { return _ModbusTCP_Port.ToString(); }
            set
            {
                try
                {
                    // Convert.ToUInt16 throws FormatException for non-numeric text, rethrown with
                    // the message below; any other failure, such as the OverflowException for "-1"
                    // or "70000", is rethrown as OverflowException.
                    _ModbusTCP_Port = Convert.ToUInt16(value);
                }
                catch (FormatException)
                { throw new FormatException("The port must be a number（端口必须为数字）"); }
                catch
                { throw new OverflowException("The port must between 0 and 65535（端口范围在0-65535）"); }
            }
        }
        public string ConfigTCP_Port
        {
            get { return _ConfigTCP_PORT.ToString(); }
            set
            {
                try
                {
                    _ConfigTCP_PORT = Convert.ToUInt16(value);
                }
                catch (FormatException)
                { throw new FormatException("The port must be a numbe（端口必须为数字）"); }
                catch
                { throw new OverflowException("The port must between 0 and 65535（端口范围在0-65535）"); }
            }
        }
        public string ConfigTCP_WatchdogTime
        {
            get { return _ConfigTCP_WatchdogTime.ToString(); }
            set
            {
                try
                {
                    _ConfigTCP_WatchdogTime = Convert.ToUInt16(value);
                }
                catch (FormatException)
                { throw new FormatException("The watchdog time must be a numbe（看门狗时间必须为数字）"); }
                catch
                { throw new OverflowException("The watchdog time must between 0 and 65535（看门狗时间范围在0-65535）"); }
            }
        }
        /// <summary>
        /// 配置文件数据内容
        /// </summary>
        /// <returns></returns>
        public byte[] GetValueBytes()
        {
            byte[] datas = new byte[0];
            string[] MAC = _MAC_ADDRESS.Split(':');
            // Each MAC pair is parsed as hex, giving bytes 0–5; IP, mask and gateway follow in
            // network order at 6, 10 and 14; the two ports and the watchdog time take two bytes
            // each in BitConverter order at 18, 20 and 22, 24 bytes in all.
            datas = ByteConcat(datas, Array.ConvertAll<string, byte>(MAC, s => Convert.ToByte(s, 16)));
            datas = ByteConcat(datas, _IP_ADDRESS.GetAddressBytes());
            datas = ByteConcat(datas, _SUBNET_MASK.GetAddressBytes());
            datas = ByteConcat(datas, _GETWAY.GetAddressBytes());
            datas = ByteConcat(datas, BitConverter.GetBytes(_ModbusTCP_Port));
            datas = ByteConcat(datas, BitConverter.GetBytes(_ConfigTCP_PORT));
            datas = ByteConcat(datas, BitConverter.GetBytes(_ConfigTCP_WatchdogTime));
            return datas;
        }
        /// <summary>
        /// 处理接收到的配置文件数据
        /// </summary>
        /// <param name="datas"></param>
        public void SetValueBytes(byte[] datas)
        {
            // Bytes 0–5 of datas are not read; the MAC is set from a new six-byte array instead.
            _MAC_ADDRESS = MG_S2TOOLS.HexStringToByte.MyMACToString(new byte[6]);
            // The offsets 6, 10 and 14 passed to MyByteTakeSpecial line up with where
            // GetValueBytes writes the IP, mask and gateway.
            _IP_ADDRESS = IPAddress.Parse(MG_S2TOOLS.HexStringToByte.MyVerToString(MG_S2TOOLS.HexStringToByte.MyByteTakeSpecial(datas, 6, 4)));
            _SUBNET_MASK = IPAddress.Parse(MG_S2TOOLS.HexStringToByte.MyVerToString(MG_S2TOOLS.HexStringToByte.MyByteTakeSpecial(datas, 10, 4)));
            _GETWAY = IPAddress.Parse(MG_S2TOOLS.HexStringToByte.MyVerToString(MG_S2TOOLS.HexStringToByte.MyByteTakeSpecial(datas, 14, 4)));
            // Fields are written directly, so the setters' checks are skipped; datas needs at
            // least 24 bytes or BitConverter.ToUInt16 throws.
            _ModbusTCP_Port = BitConverter.ToUInt16(datas, 18);
            _ConfigTCP_PORT = BitConverter.ToUInt16(datas, 20);
            _ConfigTCP_WatchdogTime = BitConverter.ToUInt16(datas, 22);
        }
        private byte[] ByteConcat(byte[] bValues, byte[] bValue)
        {
            return bValues.Concat(bValue).ToArray();
        }
    }
}
