/*
 * Represents one read or write command under a slave node. Its settings live in a
 * Modbus_RTU_CMD_Spec, which reserves a gateway mapping range through Image_Area and toggles
 * entries 7 and 8 of this node's ItemsEnable when the function code changes. Disposing the command
 * hands that range back, so a command has to be disposed before it is dropped from its slave.
 */
using System;
using System.Linq;

namespace MG_S2MOD
{
    /// <summary>
    ///节点浏览Modbus RTU CMD配置 
    /// </summary>
    public class Modbus_RTU_CMD : Config_Nodes, IDisposable
    {

        /// <summary>
        /// Set by the first Dispose so that later calls return early and the mapping range is
        /// handed back only once.
        /// </summary>
        private bool disposed;

        private string _nodeNickName = "new Modbus CMD";

        private string _nodeAttribute = "Modbus_RTU_CMD";

        private string _nodeName = "Modbus_RTU_CMD";

        public Modbus_RTU_CMD_Spec modbus_RTU_CMD_Spec;

        #region 页面条目参数

        /// <summary>
        /// true为开启该条目
        /// </summary>
        public bool[] ItemsEnable = { false, true, true, true, false, true, true, true, false };

        /// <summary>
        /// Slave number (0) and mapping area (4) start disabled, since they follow the parent slave
        /// and the function code; entries 7 and 8 are swapped by the spec according to read or
        /// write codes.
        /// </summary>
        public static readonly string[] Items = {
        "Slave number (从站号)：",
        "Function Code（功能码）：",
        "Slave station register start address（从站寄存器起始地址）：",
        "Register number（从站寄存器数量）：",
        "Gateway mapping area（网关映射区）：",
        "Gateway mapping area start address（网关映射区起始地址）：",
        "Slave station response timeout time（从站响应超时）(ms)：",
        "Timeout reset data（超时数据清零）：",
        "Data change mode（数变即发使能）："
        };

        public static readonly string[] Remarks = {
        "",
        "",
        "Hexadecimal（十六进制数）",
        "Decimal base（十进制数）",
        "The storage area is automatically changed, determined by function code, and cannot be changed. （存储区为自动改变，由功能码决定，不能更改）",
        "Hexadecimal（十六进制数）",
        "",
        "Only valid for read commands（只对读命令有效）.",
        "Only valid for write commands（只对写命令有效)."
        };

        #endregion

        /// <summary>
        /// No function code is assigned here, so the spec keeps its field defaults: code 2, area 1,
        /// register count 1 and the initial start address of area 1. The ItemsEnable defaults
        /// already match a read command.
        /// </summary>
        public Modbus_RTU_CMD(string Slave_ID)
        {
            modbus_RTU_CMD_Spec = new Modbus_RTU_CMD_Spec(this);
            // Takes the parent slave's address; the slave spec later overwrites it on every
            // command when that address changes.
            modbus_RTU_CMD_Spec.Slave_ID = Slave_ID;
            modbus_RTU_CMD_Spec.Start_Address = "0000";
            modbus_RTU_CMD_Spec.Respond_Swtich = "500";//500
            modbus_RTU_CMD_Spec.Clean_Data = Clean_Data_Type.Enable;
            modbus_RTU_CMD_Spec.Data_Change_Send = Clean_Data_Type.Disable;
        }
   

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

        /// <summary>
        /// 释放图像区域接口
        /// </summary>
        public void ReturnImageArea()
        {
            modbus_RTU_CMD_Spec.returnImageArea();
        }



        public override ItemsInfo GetItemsInfo()
        {
            return new ItemsInfo()
            {
                item = Items.ToList(),
                itemEnable = ItemsEnable.ToList(),
                remark = Remarks.ToList(),
                spec = modbus_RTU_CMD_Spec
            };
        }

        #region IDisposable 成员
        /// <summary>
        /// 释放资源
        /// </summary>
        ~Modbus_RTU_CMD()
        {
            // The finalizer passes false, so ReturnImageArea does not run from it; the range is
            // handed back only through an explicit Dispose.
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only an explicit Dispose (disposing true) releases the mapping range; a second call
        /// returns at once because disposed is already set.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposed) return;
            if (disposing)
            {
                //dispose something
                ReturnImageArea();
            }

            disposed = true;
        }
        #endregion
    }
}
