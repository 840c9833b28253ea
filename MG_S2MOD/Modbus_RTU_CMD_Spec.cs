/*
 * Holds and checks the settings of one command and packs them into a 12-byte record. The function
 * code picks the gateway area number _num and resets the mapping start and the register count. The
 * register-count and mapping-start setters each release the current range with
 * Image_Area.ReturnArea and request the new one with GetSpecialArea. When the request is refused,
 * they request the old range again and then throw, so a rejected edit leaves the earlier
 * reservation in place. SetValueBytes replays a record through the public setters, so it depends
 * on their order and their checks.
 */
using System;
using System.Linq;

namespace MG_S2MOD
{
    /// <summary>
    /// Modbus RTU CMD节点属性参数结构
    /// </summary>
    public class Modbus_RTU_CMD_Spec : Config_Nodes_Spec
    {

        private UInt16 _start_Address;
        private UInt16 _respond_Swtich;
        /// <summary>
        /// Slave ID, function code and the two flags are kept as one-byte arrays so GetValueBytes
        /// can append them directly.
        /// </summary>
        private byte[] _slave_ID = new Byte[1];
        private byte[] _function_Code = { 2 };
        private ushort _register_Num = 1;
        /// <summary>
        /// The initial values describe function code 2 (discrete inputs, area 1), matching
        /// _function_Code and _num.
        /// </summary>
        private string _image = "1x Discrete Input(1区 离散量输入)";
        /**
         * 图像区序号
         */
        private Int32 _num = 1;
        /// <summary>
        /// Starts at the initial address of area 1, the same area as _num.
        /// </summary>
        private UInt16 _image_Start_Add = (UInt16)Image_Area.GetInitArea(1);
        private byte[] _clean_Data = new byte[1];
        private byte[] _data_Change_Send = new byte[1];

        /// <summary>
        /// Owning command node; the Function_Code setter writes entries 7 and 8 of its ItemsEnable.
        /// </summary>
        private Modbus_RTU_CMD modbus_RTU_CMD;

        public Modbus_RTU_CMD_Spec(Modbus_RTU_CMD modbus_RTU_CMD)
        {
            this.modbus_RTU_CMD = modbus_RTU_CMD;
        }

        /// <summary>
        /// 从站号
        /// </summary>
        public string Slave_ID
        {
            get
            {
                return this._slave_ID[0].ToString();
            }
            set
            {
                // Convert.ToByte accepts 0 to 255 and throws FormatException or OverflowException
                // otherwise; the slave spec applies the tighter limit of 247.
                this._slave_ID[0] = System.Convert.ToByte(value);
            }
        }

        /// <summary>
        /// 功能码
        /// </summary>
        public Fuction_Code_Type Function_Code
        {
            get
            {
                return (Fuction_Code_Type)this._function_Code[0];
            }
            set
            {
                this._function_Code[0] = (byte)value;

                // Releases the range held under the old area first, because the new code may move
                // the command to a different area.
                Image_Area.ReturnArea(_num, _image_Start_Add);
                // Codes map to areas like this: 1, 5 and 15 go to area 0, 2 to area 1, 3, 6 and 16
                // to area 4, and 4 to area 3. Any other byte value throws
                // ArgumentOutOfRangeException.
                switch (value)
                {
                    case Fuction_Code_Type.功能码1:
                    case Fuction_Code_Type.功能码5:
                    case Fuction_Code_Type.功能码15:
                        Image = "0x Coil(0区 线圈)";
                        _num = 0;
                        break;
                    case Fuction_Code_Type.功能码2: Image = "1x Discrete Input(1区 离散量输入)";
                        _num = 1;
                        break;
                    case Fuction_Code_Type.功能码3:
                    case Fuction_Code_Type.功能码6:
                    case Fuction_Code_Type.功能码16:
                        Image = "4x Holding Register(4区 保持寄存器)";
                        _num = 4;
                        break;
                    case Fuction_Code_Type.功能码4:
                        Image = "3x Input Register(3区 输入寄存器)";
                        _num = 3;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                //读命令超时数据清零可用，数变即发不可用
                if (_function_Code[0] < 5)
                {
                    // Codes below 5 (1 to 4) are reads, so timeout data clearing (7) is shown and
                    // data-change send (8) is hidden. Codes 5, 6, 15 and 16 reverse this.
                    modbus_RTU_CMD.ItemsEnable[8] = false;
                    modbus_RTU_CMD.ItemsEnable[7] = true;
                }
                else
                {
                    //写命令超时数据清零不可用，数变即发可用
                    modbus_RTU_CMD.ItemsEnable[8] = true;
                    modbus_RTU_CMD.ItemsEnable[7] = false;
                }
                // The mapping start moves to the initial address of the new area, and the register
                // count falls back to 1.
                _image_Start_Add = (UInt16)Image_Area.GetInitArea(_num);

                //重置图像区长度默认为1
                _register_Num = 1;
            }
        }

        /// <summary>
        /// 从站寄存器起始地址
        /// </summary>
        public string Start_Address
        {
            get
            {
                // Formats as "0x" plus four uppercase hex digits; for example 26 becomes "0x001A".
                return "0x" + this._start_Address.ToString("X4");
            }
            set
            {
                try
                {
                    // A leading "0x" or "0X" selects base 16, which Convert.ToUInt16 accepts with
                    // the prefix; anything else is read as base 10. So "0x1A" and "26" both store
                    // 26, and values above 65535 raise the range message.
                    if (value.ToUpper().IndexOf("0X") == 0)
                    {
                        _start_Address = System.Convert.ToUInt16(value, 16);
                    }
                    else
                    {
                        _start_Address = System.Convert.ToUInt16(value, 10);
                    }
                }
                catch (ArgumentException e)
                {
                    throw (e);
                }
                catch (FormatException)
                {
                    throw new FormatException("Error register address format(从站寄存器地址格式不正确)");
                }
                catch (OverflowException)
                {
                    throw new OverflowException("the value between 0000 and FFFF(地址范围在0000-FFFF之间)");
                }
            }
        }
        /// <summary>
        /// 从站寄存器数量
        /// </summary>
        public string Register_Num
        {
            get
            {
                return _register_Num.ToString();
            }
            set
            {
                // The limit depends on the area: bit areas 0 and 1 allow 1 to 2000, register areas
                // 3 and 4 allow 1 to 125. Any other _num leaves the count unchanged.
                switch (_num)
                {
                    case 0:
                    case 1:
                        try
                        {
                            UInt16 temp = System.Convert.ToUInt16(value);
                            // This ArgumentOutOfRangeException is not caught by the handlers below
                            // and reaches the caller as thrown.
                            if (temp < 1 | temp > 2000)
                            {
                                throw new ArgumentOutOfRangeException("the register number between 1 and 2000(当前寄存器数量范围为1-2000).");
                            }
                            // Releases the current span so the new length can be requested from
                            // the same start without clashing with itself; growing from 10 to 20
                            // at 0x0000 asks for 20 units at 0x0000.
                            Image_Area.ReturnArea(_num, _image_Start_Add);
                            if (Image_Area.GetSpecialArea(_num, _image_Start_Add, temp))
                            {
                                _register_Num = temp;
                            }
                            else
                            {
                                // Requests the old length again so the refused change keeps the
                                // original reservation, then reports the conflict.
                                Image_Area.GetSpecialArea(_num, _image_Start_Add, _register_Num);
                                throw new Exception("Address conflict,please check again(该长度地址有冲突！请重新检查设置)!");
                            }
                        }
                        catch (FormatException)
                        {
                            throw new FormatException("Error register number formation(寄存器数量格式不正确)!");
                        }
                        catch (OverflowException)
                        {
                            throw new OverflowException("Address between 1 and 2000(地址范围在0-2000之间)");
                        }
                        break;
                    case 3:
                    case 4:
                        try
                        {
                            // Same sequence as for the bit areas, but with the 1 to 125 limit of
                            // the register areas.
                            UInt16 temp = System.Convert.ToUInt16(value);
                            if (temp < 1 | temp > 125)
                            {
                                throw new ArgumentOutOfRangeException("register number between 1 and 125(当前寄存器数量范围为1-125).");
                            }
                            Image_Area.ReturnArea(_num, _image_Start_Add);
                            if (Image_Area.GetSpecialArea(_num, _image_Start_Add, temp))
                            {
                                _register_Num = temp;
                            }
                            else
                            {
                                Image_Area.GetSpecialArea(_num, _image_Start_Add, _register_Num);
                                throw new Exception("address conflict,please check again(该长度地址有冲突！请重新检查设置)!");
                            }
                        }
                        catch (FormatException)
                        {
                            throw new FormatException("Error register number formation(寄存器数量格式不正确)!");
                        }
                        catch (OverflowException)
                        {
                            throw new OverflowException("address between 1 and 125(地址范围在0-125之间)");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 图像区显示
        /// </summary>
        public string Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        /// <summary>
        /// 图像区起始地址
        /// </summary>
        public string Image_Start_Add
        {
            get
            {
                return "0x" + this._image_Start_Add.ToString("X4");
            }
            set
            {

                // The parsed address is kept in temp, so _image_Start_Add stays unchanged until
                // the new reservation succeeds.
                UInt16 temp;
                try
                {
                    if (value.ToUpper().IndexOf("0X") == 0)
                    {
                        temp = System.Convert.ToUInt16(value, 16);
                    }
                    else
                    {
                        temp = System.Convert.ToUInt16(value, 10);
                    }
                }
                catch (FormatException)
                {
                    throw new FormatException("The initial address format of the gateway mapping area is incorrect (网关映射区起始地址格式不正确)");
                }
                catch (OverflowException)
                {
                    throw new OverflowException("address between 0000 and FFFF(地址范围在0000-FFFF之间)");
                }

                //主程序图像区地址设置
                Image_Area.ReturnArea(_num, _image_Start_Add);
                // Asks for the new start with the current register count; on success it is
                // adopted, and on refusal the old start is requested again before the conflict is
                // thrown.
                if (Image_Area.GetSpecialArea(_num, temp, _register_Num))
                {
                    _image_Start_Add = temp;
                }
                else
                {
                    Image_Area.GetSpecialArea(_num, _image_Start_Add, _register_Num);
                    throw new Exception("address conflict, please check again(该长度地址有冲突！请重新检查设置)!");
                }
            }
        }

        /// <summary>
        /// 从站响应超时
        /// </summary>
        public string Respond_Swtich
        {
            get
            {
                return _respond_Swtich.ToString();
            }
            set
            {
                try
                {
                    // Decimal only, 0 to 65535, which is the timeout in ms shown in the item
                    // label.
                    _respond_Swtich = System.Convert.ToUInt16(value);
                }
                catch (ArgumentException e)
                {
                    throw (e);
                }
                catch (FormatException)
                {
                    throw new FormatException("Response timeout value format is incorrect (从站响应超时值格式不正确)");
                }
                catch (OverflowException)
                {
                    throw new OverflowException("The response time range is between 0-65535 (从站响应超时范围在0-65535之间)");
                }
            }
        }
        /// <summary>
        /// 超时数据清零
        /// </summary>
        public Clean_Data_Type Clean_Data
        {
            get
            {
                return (Clean_Data_Type)this._clean_Data[0];
            }
            set
            {
                // Stored as a byte so GetValueBytes can append the flag without conversion.
                this._clean_Data[0] = (byte)value;
            }

        }

        /// <summary>
        /// 数变即发使能
        /// </summary>
        public Clean_Data_Type Data_Change_Send
        {
            get
            {
                return (Clean_Data_Type)this._data_Change_Send[0];
            }
            set
            {
                this._data_Change_Send[0] = (byte)value;
            }
        }

        /// <summary>
        /// 释放图像区域
        /// </summary>
        public void returnImageArea()
        {
            // Called from Modbus_RTU_CMD.Dispose; it releases the range at the current _num and
            // mapping start.
            Image_Area.ReturnArea(_num, _image_Start_Add);
        }

        /// <summary>
        /// Builds a new array on each call; neither input is modified.
        /// </summary>
        private byte[] ByteConcat(byte[] bValues, byte[] bValue)
        {
            return bValues.Concat(bValue).ToArray();
        }

        /// <summary>
        /// Record layout: [0] slave, [1] function code, [2-3] register start, [4-5] register count,
        /// [6-7] mapping start, [8-9] timeout, [10] clear flag, [11] data-change flag, 12 bytes in
        /// all. The UInt16 fields use BitConverter's machine byte order, so on a little-endian
        /// machine 0x0102 is written as 02 01.
        /// </summary>
        public byte[] GetValueBytes()
        {
            byte[] returnBytes = new byte[0];
            returnBytes = ByteConcat(returnBytes, this._slave_ID);
            returnBytes = ByteConcat(returnBytes, this._function_Code);
            returnBytes = ByteConcat(returnBytes, BitConverter.GetBytes(this._start_Address));
            returnBytes = ByteConcat(returnBytes, BitConverter.GetBytes(this._register_Num));
            returnBytes = ByteConcat(returnBytes, BitConverter.GetBytes(this._image_Start_Add));
            returnBytes = ByteConcat(returnBytes, BitConverter.GetBytes(this._respond_Swtich));
            returnBytes = ByteConcat(returnBytes, this._clean_Data);
            returnBytes = ByteConcat(returnBytes, this._data_Change_Send);
            return returnBytes;
        }

        /// <summary>
        /// Expects at least 12 bytes. The function code goes first because its setter resets area,
        /// mapping start and count. The count is then reserved at the area's initial start, and
        /// Image_Start_Add moves that reservation to the stored start.
        /// </summary>
        public void SetValueBytes(byte[] datas)
        {
            Slave_ID = datas[0].ToString();
            // A byte that matches no function code makes the setter throw.
            Function_Code = (Fuction_Code_Type)datas[1];
            // The number is passed as a decimal string without "0x", so the setter parses it in
            // base 10; bytes 10 00 give 16, then "16", then 0x0010.
            Start_Address = BitConverter.ToUInt16(datas, 2).ToString();
            Register_Num = BitConverter.ToUInt16(datas, 4).ToString();
            Image_Start_Add = BitConverter.ToUInt16(datas, 6).ToString();
            Respond_Swtich = BitConverter.ToUInt16(datas, 8).ToString();
            Clean_Data = (Clean_Data_Type)datas[10];
            Data_Change_Send = (Clean_Data_Type)datas[11];
        }
    }
}
