/*
 * Checks and stores a slave's address against the parent's shared pool of free addresses, moving
 * addresses between the pool and this slave, and copies an accepted address to each of the slave's
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MG_S2MOD
{
    /// <summary>
    /// Modbus RTU 从站号节点属性参数结构
    /// </summary>
    public class Modbus_RTU_Slave_Spec : Config_Nodes_Spec
    {
        /// <summary>
        /// Owning slave, whose list_ID pool and command list the Slave_ID setter reads and changes.
        /// </summary>
        Modbus_RTU_Slave modbus_RTU_Slave;

        public Modbus_RTU_Slave_Spec(Modbus_RTU_Slave modbus_RTU_Slave)
        {
            this.modbus_RTU_Slave = modbus_RTU_Slave;
        }

        /// <summary>
        /// 从站号
        /// </summary>
        private Byte _slave_ID;

        public string Slave_ID
        {
            get
            {
                return this._slave_ID.ToString();
            }
            set
            {
                //测试该ID是否存在
                try
                {
                    // Convert.ToByte rejects values above 255, and the next check narrows the
                    // range to 247; both end in the handler's range message.
                    Byte temp = System.Convert.ToByte(value);
                    if (temp > 247)
                    {
                        throw new OverflowException("The slave address range is 1-247(从站号范围为0-247)");
                    }
                    // A changed address has to still be in the pool. Assigning the current address
                    // skips this check, and the ArgumentException is not caught below, so it
                    // reaches the caller.
                    if (temp != this._slave_ID && !modbus_RTU_Slave.list_ID.Contains(temp))
                    {
                        throw new ArgumentException("The slave address is already in use(从站号已被占用)");
                    }
                    //旧从站号归还到可用列表
                    if (temp != this._slave_ID && this._slave_ID != 0)
                    {
                        // The old address goes back into the pool unless it is 0, the unset value
                        // before the first assignment. For example, moving from 3 to 5 returns 3
                        // and removes 5.
                        modbus_RTU_Slave.list_ID.Add(this._slave_ID);
                        modbus_RTU_Slave.list_ID.Sort();
                    }
                    this._slave_ID = temp;
                    modbus_RTU_Slave.list_ID.Remove(temp);
                }
                catch (FormatException)
                {
                    throw new FormatException("Input must be a number(输入必须为数字)");
                }
                catch (OverflowException)
                {
                    throw new OverflowException("The slave address range is 1-247(从站号范围为0-247)");
                }

                //将集合中的Slave_ID应用到子节点中
                foreach(Modbus_RTU_CMD node in modbus_RTU_Slave.modbus_RTU_CMDs)    
                {
                    // Reached only after the checks pass; every command receives the same address
                    // string.
                    node.modbus_RTU_CMD_Spec.Slave_ID = value;
                }

            }
        }
    }
}
