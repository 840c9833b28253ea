/*
 * Keeps the data-item selections of one meter-protocol table in one of two lists, chosen by
 * Version (1997 or 2007), and turns the active list into a byte stream of three-byte records and
 * back. Each entry's Value is passed to Image_Area.ReturnArea for area 3 when the other version is
 * selected or when the object is disposed, so entries hold addresses reserved in that shared area.
 * GetInfo pairs the active list with the matching static description table. GetValueBytes and
 * SetValueBytes both choose their record layout from the same version byte.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace MG_S2MOD
{
    using ValuesList = List<ValuesCheck>;
    public class DT_T645_Table:IDisposable 
    {
        /// <summary>
        /// Holds a Version_Type value; only the 1997 and 2007 members are handled, and any other
        /// value makes GetInfo and SetInfo throw.
        /// </summary>
        private byte _version;
        /// <summary>
        /// Only stored and read back through PreambleEnable; nothing else in this class reads it.
        /// </summary>
        private byte _preambleEnable;
        /// <summary>
        /// Entries used while Version is 1997; emptied, after their addresses are returned, when
        /// Version is set to 2007.
        /// </summary>
        private List<ValuesCheck> _1997Values;
        /// <summary>
        /// Entries used while Version is 2007; emptied, after their addresses are returned, when
        /// Version is set to 1997.
        /// </summary>
        private List<ValuesCheck> _2007Values;
        public DT_T645_Table(byte _version)
        {
            // Both lists must exist before Version is assigned below, because its setter iterates
            // the list of the version not chosen.
            _1997Values = new List<ValuesCheck>();
            _2007Values = new List<ValuesCheck>();
            this.Version = _version;
        }
        public byte Version//数据协议版本
        {
            get { return _version; }
            set
            {
                // Choosing one version returns each Value of the other version's entries to area 3
                // and then empties that list; any byte other than the two versions is stored and
                // neither list is touched.
                _version = value;
                Version_Type type = (Version_Type)(this._version );
                switch (type)
                {
                    case Version_Type.版本1997:
                        foreach (var item in _2007Values )
                        {
                            Image_Area.ReturnArea(3, (item.Value));
                        }
                        _2007Values.Clear();
                        break;
                    case Version_Type.版本2007:
                        foreach (var item in _1997Values)
                        {
                            Image_Area.ReturnArea(3, (item.Value));
                        }
                        _1997Values.Clear();
                        break;
                }
            }
        }
        public byte PreambleEnable//前导符启用
        {
            get { return _preambleEnable; }
            set { _preambleEnable = value; }
        }
        public DT_645TableInfo GetInfo()
        {
            DT_645TableInfo info = new DT_645TableInfo();
            // The returned valuesList is this object's own list, not a copy, so changes the caller
            // makes to it change what GetValueBytes writes; versionTable is one of the shared
            // static tables.
            switch ((Version_Type)this._version)
            {
                case Version_Type.版本1997:info._versionType = Version_Type.版本1997;
                    info.versionTable = _V1997;
                    info.valuesList = _1997Values ;
                    return info;
                case Version_Type.版本2007:info._versionType = Version_Type.版本2007;
                    info.versionTable = _V2007;
                    info.valuesList = _2007Values ;
                    return info;
                default:
                    // Reached for a version byte other than the two handled ones.
                    throw new IndexOutOfRangeException();
            }
        }
        public void SetInfo(ValuesList valueList)
        {
            // The caller's list object itself becomes the stored list, so later edits made through
            // valueList show up here.
            switch ((Version_Type)this._version)
            {
                case Version_Type.版本1997: _1997Values = valueList; break;
                case Version_Type.版本2007: _2007Values = valueList; break;
                default:
                    throw new IndexOutOfRangeException();
            }
        }
        /// <summary>
        /// 获取Values内存映射的数据内容并转为字节流
        /// </summary>
        /// <returns></returns>
        public byte[] GetValueBytes()
        {
            // Each entry becomes three bytes: one index byte, then the value as a ushort in
            // BitConverter's byte order (little-endian on usual hosts). An empty list yields an
            // empty array.
            byte[] databytes = new byte[0];
            var Values = GetInfo().valuesList;
            byte[] index = new byte[1];
            // GetInfo throws for an unhandled version, so the switch below only ever sees the two
            // handled values.
            Version_Type vt = GetInfo()._versionType;
            switch (vt)
            {
                case Version_Type.版本1997:
                    foreach (var item in Values)
                    {
                        // The four ranges cover 0–41 and split where the groups of the 42-row
                        // _V1997 table split (4, 18, 4 and 16 rows); each range gets its own
                        // offset, so 0–3 become 1–4, 4–21 become 19–36, 22–25 become 41–44 and
                        // 26–41 become 49–64. For example num 5 is written as 20. A num outside
                        // 0–41 is written unchanged.
                        int num = item.num;
                        // The cast keeps only the low 16 bits of Value, matching the two bytes
                        // written per record.
                        ushort value = (ushort)item.Value;
                        if (num>= 0 & num<4)
                        {
                            num += 1;
                        }
                        else if (num >= 4 & num<22)
                        {
                            num += 15;
                        }
                        else if (num>= 22 & num < 26)
                        {
                            num += 19;
                        }
                        else if (num>= 26 & num < 42)
                        {
                            num += 23;
                        }
                        index[0] = (byte)num;
                        // Concat builds a new array on every call, so the stream grows by copying;
                        // the order index-then-value must match what SetValueBytes reads.
                        databytes = ByteConcat(databytes, index);
                        databytes = ByteConcat(databytes, BitConverter.GetBytes(value));
                    }
                    break;
                case Version_Type.版本2007:
                    foreach (var item in Values)
                    {
                        // 2007 indexes are written as they are, with no offset mapping.
                        index[0] = (byte)item.num;
                        databytes = ByteConcat(databytes, index);
                        databytes = ByteConcat(databytes, BitConverter.GetBytes((ushort)item.Value));
                    }
                    break;
            }
            return databytes;
        }
        /// <summary>
        /// 从字节流中解析数据
        /// </summary>
        /// <param name="datas"></param>
        public void SetValueBytes(byte[] datas)
        {
            // Both lists are emptied in place before parsing, so a list earlier handed out by
            // GetInfo or passed in through SetInfo is emptied too.
            _1997Values.Clear();
            _2007Values.Clear();
            // Any version byte other than 1997 is parsed with the 2007 layout, including unhandled
            // values.
            if (_version == (byte)Version_Type.版本1997 )
            {
                // Records are read three bytes at a time; a length that is not a multiple of three
                // makes BitConverter.ToUInt16 throw on the last partial record, after the earlier
                // records have already been added.
                for (int i = 0; i < datas.Length; i += 3)
                {
                    ValuesCheck value = new ValuesCheck();
                    int num = datas[i];
                    // Inverse of the mapping in GetValueBytes: 1–4 go back to 0–3, 19–36 to 4–21,
                    // 41–44 to 22–25 and 49–64 to 26–41, so byte 20 becomes num 5. Bytes outside
                    // these ranges are stored unchanged.
                    if (num >= 1 & num < 5)
                    {
                        num -= 1;
                    }
                    else if (num >= 19 & num < 37)
                    {
                        num -= 15;
                    }
                    else if (num >= 41 & num < 45)
                    {
                        num -= 19;
                    }
                    else if (num >= 49 & num < 65)
                    {
                        num -= 23;
                    }
                    value.num = num;
                    // Reads the two bytes after the index in the same byte order GetValueBytes
                    // used to write them.
                    value.Value = BitConverter.ToUInt16(datas, i+1);
                    _1997Values.Add(value);
                }
            }
            else
            {
                for (int i = 0; i < datas.Length; i += 3)
                {
                    ValuesCheck value = new ValuesCheck();
                    value.num = datas[i];
                    value.Value = BitConverter.ToUInt16(datas, i + 1);
                    _2007Values.Add(value);
                }
            }
        }
        /// <summary>
        /// 字节流合并算法
        /// </summary>
        /// <param name="bValues"></param>
        /// <param name="bValue"></param>
        /// <returns></returns>
        private byte[] ByteConcat(byte[] bValues, byte[] bValue)
        {
            // Returns a new array holding bValues followed by bValue; neither input array is
            // changed.
            return bValues.Concat(bValue).ToArray();
        }
        public void Dispose()
        {
            //执行析构函数，释放资源
            this.Dispose(true);
            // After an explicit Dispose the finalizer does not run, so Dispose(false) is only
            // reached for objects never disposed.
            GC.SuppressFinalize(this);
        }
        ~DT_T645_Table()
        {
            Dispose(false);
        }
        /// <summary>
        /// Set once the addresses have been returned, so a second Dispose call does not return them
        /// to Image_Area again.
        /// </summary>
        private bool disposed;
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed || !disposing)//终结器不归还地址，地址可能已被新配置占用
            {
                return;
            }
            // Both lists are walked because a version change empties only one of them; the lists
            // themselves are left filled after disposal.
            foreach (var item in _1997Values)
            {
                Image_Area.ReturnArea(3, (item.Value));
            }
            foreach (var item in _2007Values)
            {
                Image_Area.ReturnArea(3, (item.Value));
            }
            this.disposed = true;
        }

        /// <summary>
        /// 2007  MR - MODBUS Reg;SR -Setup Reg；IR - Input Register ( Read Only)AR - Auxiliary Register (Read and Write)；
        /// Proportional：比例；Word：16-bit  Unsigned：无符号
        /// </summary>
        static string[,] _V2007 = new string[,]{
{"Combination active energy（组合有功总电能）","00 00 00 00" ,"XXXXXX.XX","4","kWh"},
{ "Positive active energy（正向有功总电能）","00 01 00 00","XXXXXX.XX","4", "kWh"},
{"Reverse active energy（反向有功总电能）","00 02 00 00","XXXXXX.XX","4", "kWh"},
{"Combination reactive energy 1（组合无功1总电能）", "00 03 00 00","XXXXXX.XX", "4","kvarh"},
{"Combination reactive energy 2（组合无功2总电能）", "00 04 00 00","XXXXXX.XX","4", "kvarh"},
{"Positive apparent energy（正向视在总电能）","00 09 00 00","XXXXXX.XX","4", "kVAh"},
{"Reverse apparent energy（反向视在总电能）", "00 0A 00 00","XXXXXX.XX","4", "kVAh"},
{"Positive active energy of A phase（A相正向有功电能）","00 15 00 00","XXXXXX.XX","4", "kWh"},
{"Reverse active energy of A phase（A相反向有功电能）","00 16 00 00","XXXXXX.XX","4", "kWh"},
{"Combination reactive energy 1 of A phase（A相组合无功1电能）","00 17 00 00","XXXXXX.XX","4", "kvarh"},
{"Combination reactive energy 2 of A phase（A相组合无功2电能）","00 18 00 00","XXXXXX.XX","4", "kvarh"},
{"Positive active energy of B phase（B相正向有功电能）","00 29 00 00","XXXXXX.XX","4", "kWh"},
{"Reverse active energy of B phase（B相反向有功电能）","00 2A 00 00","XXXXXX.XX","4", "kWh"},
{"Combination reactive energy 1 of B phase（B相组合无功1电能）","00 2B 00 00","XXXXXX.XX","4", "kvarh"},
{"Combination reactive energy 2 of B phase（B相组合无功2电能）","00 2C 00 00","XXXXXX.XX","4", "kvarh"},
{"Positive active energy of C phase（C相正向有功电能)","00 3D 00 00","XXXXXX.XX","4", "kWh"},
{"Reverse active energy of C phase (C相反向有功电能)","00 3E 00 00","XXXXXX.XX","4", "kWh"},
{"Combination reactive energy 1 of C phase（C相组合无功1电能)","00 3F 00 00","XXXXXX.XX","4", "kvarh"},
{"Combination reactive energy 2 of C phase（C相组合无功2电能)","00 40 00 00","XXXXXX.XX","4", "kvarh"},
{"A phase voltage (A相电压)","02 01 01 00", "XXX.X","2","V"},
{"B phase voltage (B相电压)","02 01 02 00", "XXX.X","2","V"},
{"C phase voltage (C相电压)","02 01 03 00", "XXX.X","2","V"},
{"A phase current (A相电流)","02 02 01 00","XXX.XXX","3", "A"},
{"B phase current (B相电流)","02 02 02 00", "XXX.XXX","3","A"},
{"C phase current (C相电流)","02 02 03 00", "XXX.XXX","3","A"},
{"Instantaneous total active power (瞬时总有功功率)","02 03 00 00","XX.XXXX","3", "kW"},
{"Instantaneous A phase active power (瞬时A相有功功率)","02 03 01 00","XX.XXXX","3", "kW"},
{"Instantaneous B phase active power (瞬时B相有功功率)","02 03 02 00","XX.XXXX","3", "kW"},
{"Instantaneous C phase active power (瞬时C相有功功率)","02 03 03 00","XX.XXXX","3", "kW"},
{"Instantaneous total reactive power (瞬时总无功功率)","02 04 00 00", "XX.XXXX","3","kvar"},
{"Instantaneous A phase reactive power (瞬时A相无功功率)","02 04 01 00", "XX.XXXX","3","kvar"},
{"Instantaneous B phase reactive power (瞬时B相无功功率)","02 04 02 00", "XX.XXXX","3","kvar"},
{"Instantaneous C phase reactive power (瞬时C相无功功率)","02 04 03 00", "XX.XXXX","3","kvar"},
{"Total maximum demand of positive active power (总功率因数)", "02 06 00 00", "X.XXX","2","\\"},
{"A phase power factor (A相功率因数)","02 06 01 00", "X.XXX","2","\\"},
{"B phase power factor (B相功率因数)","02 06 02 00", "X.XXX","2","\\"},
{"C phase power factor (C相功率因数)","02 06 03 00", "X.XXX","2","\\"},
{"Neutral wire current","02 80 00 01","XXX.XXX","3", "A"},
{"Grid frequency (电网频率)","02 80 00 02", "XX.XX","2","Hz"},
{"Temperature in electric meter (表内温度)","02 80 00 07", "XXX.X","2","℃"},
{"Instantaneous total apparent power (瞬时总视在功率)","02 05 00 00","XX.XXXX","3", "kVA"},
{"Positive active total maximum demand（正向有功总最大需量）","01 01 00 00","XX.XXXX","3", "kW"},
{"Reverse active total maximum demand（反向有功总最大需量）", "01 02 00 00","XX.XXXX","3", "kW"},
{"Total maximum demand of combined reactive power 1（组合无功1总最大需量）", "01 03 00 00","XX.XXXX","3", "kvar"},
{"Total maximum demand of combined reactive power 2（组合无功2总最大需量）", "01 04 00 00","XX.XXXX","3", "kvar"},
{"Energy of combined active power rate 1（组合有功费率1电能）","00 00 01 00","XXXXXX.XX","4", "kWh"},
{"Energy of combined active power rate 2（组合有功费率2电能）","00 00 02 00","XXXXXX.XX","4", "kWh"},
{"Energy of combined active power rate 3（组合有功费率3电能）","00 00 03 00","XXXXXX.XX","4", "kWh"},
{"Energy of combined active power rate 4（组合有功费率4电能）","00 00 04 00","XXXXXX.XX","4", "kWh"},
{"Energy of positive active rate 1（正向有功费率1电能）","00 01 01 00","XXXXXX.XX","4", "kWh"},
{"Energy of positive active rate 2（正向有功费率2电能）","00 01 02 00","XXXXXX.XX","4", "kWh"},
{"Energy of positive active rate 3（正向有功费率3电能）","00 01 03 00","XXXXXX.XX","4", "kWh"},
{"Energy of positive active rate 4（正向有功费率4电能）","00 01 04 00","XXXXXX.XX","4", "kWh"},
{"Energy of Reverse active rate 1（反向有功费率1电能）","00 02 01 00","XXXXXX.XX","4", "kWh"},
{"Energy of Reverse active rate 2（反向有功费率2电能）","00 02 02 00","XXXXXX.XX","4", "kWh"},
{"Energy of Reverse active rate 3（反向有功费率3电能）","00 02 03 00","XXXXXX.XX","4", "kWh"},
{"Energy of Reverse active rate 4（反向有功费率4电能）","00 02 04 00","XXXXXX.XX","4", "kWh"},
{"Energy of combined reactive power 1 rate 1（组合无功1费率1电能）","00 03 01 00","XXXXXX.XX","4", "kvarh"},
{"Energy of combined reactive power 1 rate 2（组合无功1费率2电能）","00 03 02 00","XXXXXX.XX","4", "kvarh"},
{"Energy of combined reactive power 1 rate 3（组合无功1费率3电能）","00 03 03 00","XXXXXX.XX","4", "kvarh"},
{"Energy of combined reactive power 1 rate 4（组合无功1费率4电能）","00 03 04 00","XXXXXX.XX","4", "kvarh"},
{"Energy of combined reactive power 2 rate 1（组合无功2费率1电能）","00 04 01 00","XXXXXX.XX","4", "kvarh"},
{"Energy of combined reactive power 2 rate 2（组合无功2费率2电能）","00 04 02 00","XXXXXX.XX","4", "kvarh"},
{"Energy of combined reactive power 2 rate 3（组合无功2费率3电能）","00 04 03 00","XXXXXX.XX","4", "kvarh"},
{"Energy of combined reactive power 2 rate 4（组合无功2费率4电能）","00 04 04 00" ,"XXXXXX.XX","4", "kvarh"},
{"Surplus Amount of electricity（当前剩余电量）","00 90 01 00","XXXXXX.XX","4","kWh"},
{"Overdraft Amount of electricity（当前透支电量）","00 90 01 01","XXXXXX.XX","4", "kWh"},
{"Surplus Amount of money （当前剩余电量）","00 90 02 00","XXXXXX.XX","4", "yuan（元）"},
{"Overdraft Amount of money（当前透支电量）","00 90 02 01","XXXXXX.XX","4", "yuan（元）"},
{"（上1结算日）组合有功总电能" ,"00 00 00 01","XXXXXX.XX","4","kWh" },
{"（上1结算日）正向有功总电能","00 01 00 01","XXXXXX.XX","4","kWh" },
{"（上1结算日）反向有功总电能","00 02 00 01","XXXXXX.XX","4","kWh" },
{"（上1结算日）组合无功1总电能","00 03 00 01","XXXXXX.XX","4","kvarh" },
{"（上1结算日）组合无功2总电能","00 04 00 01","XXXXXX.XX","4","kvarh" },
{"瞬时A相视在功率","02 05 01 00","XX.XXXX","3", "kVA" },
{"瞬时B相视在功率","02 05 02 00","XX.XXXX","3", "kVA" },
{"瞬时C相视在功率","02 05 03 00","XX.XXXX","3", "kVA" }
        };
        /// <summary>
        /// 1997:H－High ;L－Low;O－Overflow; Decimal digit of type明确数据类型
        /// </summary>
      static string[,] _V1997 = new string[,]{
{"Positive active energy（正向有功总电能）","90 10" ,"XXXXXX.XX","4","kWh"},
{ "Reverse active energy（反向有功总电能）","90 20","XXXXXX.XX","4", "kWh"},
{"Positive reactive  energy（正向无功总电能）","91 10","XXXXXX.XX", "4","kvarh"},
{"Reverse reactive energy（反向无功总电能）", "91 20","XXXXXX.XX", "4","kvarh"},
{"A phase voltage (A相电压)",  "B6 11", "XXX","2","V"},
{"B phase voltage (B相电压)",  "B6 12", "XXX","2","V"},
{"C phase voltage (C相电压)",  "B6 13", "XXX","2","V"},
{"A phase current (A相电流)",  "B6 21", "XX.XX","2","A"},
{"B phase current (B相电流)",  "B6 22", "XX.XX","2","A"},
{"C phase current (C相电流)",  "B6 23", "XX.XX","2","A"},
{"Instantaneous active power（瞬时有功功率）", "B6 30","XX.XXXX","3", "kW"},
{"A phase active power (A相有功功率）","B6 31","XX.XXXX","3", "kW"},
{"B phase active power (B相有功功率)","B6 32","XX.XXXX","3", "kW"},
{"C phase active power (C相有功功率)","B6 33","XX.XXXX","3", "kW"},
{"Instantaneous reactive power（瞬时无功功率)","B6 40", "XX.XX","2","kvar"},
{"A phase reactive power (A相无功功率)","B6 41", "XX.XX","2","kvar"},
{"B phase reactive power (B相无功功率)", "B6 42","XX.XX","2","kvar"},
{"C phase reactive power (C相无功功率)","B6 43", "XX.XX","2","kvar"},
{"Total active power (总功率因数)", "B6 50","X.XXX","2","\\"},
{"A phase active power (A相功率因数)","B6 51", "X.XXX","2","\\"},
{"B phase active power (B相功率因数)","B6 52", "X.XXX","2","\\"},
{"C phase active power (C相功率因数)","B6 53", "X.XXX","2","\\"},
{"Total maximum demand of positive active power（正向有功总最大需量）","A0 10","XX.XXXX","3", "kW"},
{"Total maximum demand of Reverse active power（反向有功总最大需量）","A0 20" , "XX.XXXX","3", "kW"},
{"Total maximum demand of positive reactive power（正向无功总最大需量)","A1 10","XX.XXXX","3", "kvar"},
{"Total maximum demand of Reverse reactive power（反向无功总最大需量）","A1 20" , "XX.XXXX","3", "kvar"},
{"Positive active energy of rate 1（费率1正向有功电能）","90 11","XXXXXX.XX","4", "kWh"},
{"Positive active energy of rate 2（费率2正向有功电能）","90 12"  ,"XXXXXX.XX","4", "kWh"},
{"Positive active energy of rate 3（费率3正向有功电能）","90 13","XXXXXX.XX","4", "kWh"},
{"Positive active energy of rate 4（费率4正向有功电能）","90 14"  ,"XXXXXX.XX","4", "kWh"},
{"Reverse active energy of rate 1（费率1反向有功电能）","90 21","XXXXXX.XX","4", "kWh"},
{"Reverse active energy of rate 2（费率2反向有功电能）","90 22"  ,"XXXXXX.XX","4", "kWh"},
{"Reverse active energy of rate 3（费率3反向有功电能）","90 23"  ,"XXXXXX.XX","4", "kWh"},
{"Reverse active energy of rate 4（费率4反向有功电能）","90 24"  ,"XXXXXX.XX","4", "kWh"},
{"Positive reactive energy of rate 1（费率1正向无功电能）","91 11", "XXXXXX.XX","4","kvarh"},
{"Positive reactive energy of rate 2（费率2正向无功电能）","91 12", "XXXXXX.XX","4","kvarh"},
{"Positive reactive energy of rate 3（费率3正向无功电能）","91 13", "XXXXXX.XX","4","kvarh"},
{"Positive reactive energy of rate 4（费率4正向无功电能）","91 14", "XXXXXX.XX","4","kvarh"},
{"Reverse reactive energy of rate 1（费率1反向无功电能）","91 21", "XXXXXX.XX","4","kvarh"},
{"Reverse reactive energy of rate 2（费率2反向无功电能）","91 22", "XXXXXX.XX","4","kvarh"},
{"Reverse reactive energy of rate 3（费率3反向无功电能）","91 23", "XXXXXX.XX","4","kvarh"},
{"Reverse reactive energy of rate 4（费率4反向无功电能）","91 24", "XXXXXX.XX","4","kvarh"}
      };

    }
}
