/*
 * Tests the NodesManager model rules directly, without a network. It covers settings validation,
 * creating Modbus-RTU slaves and commands, the mapping addresses kept in the static Image_Area
 * map, delete and rename, and the meter tables. The constructor resets Image_Area before creating
 * the model, because the map is static and shared by every model in the process. Adding a child to
 * Rtu creates a slave and adding one to Slave creates a command. Set writes one item of a node
 * through ModifyNodes, which throws on a rejected value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MG_S2BLL;
using MG_S2MOD;
using Xunit;
using static QUALETRO.Tests.GatewayTests;

namespace QUALETRO.Tests
{
    // The rules that editing settings, Modbus-RTU slaves and commands, and delete/rename rest on.
    public class ModelTests
    {
        private readonly NodesManager nodes;

        public ModelTests()
        {
            Image_Area.Initialization();
            nodes = new NodesManager();
        }

        /// <summary>
        /// Tcp and Rtu are top-level nodes with parent -1, and Slave is the first slave (level 1,
        /// index 0) under Rtu, parent 1.
        /// </summary>
        private static readonly NodeIndex Tcp = Index(0, 0, -1), Rtu = Index(0, 1, -1), Slave = Index(1, 0, 1);

        private Modbus_RTU_CMD_Spec Command(int index)
        {
            return nodes.modbus_RTU.modbus_RTU_slaves[0].modbus_RTU_CMDs[index].modbus_RTU_CMD_Spec;
        }

        private void Set(NodeIndex node, int item, string value)
        {
            nodes.ModifyNodes(new ValueInfo { Nodeindex = node, Valueindex = item, Value = value });
        }

        [Fact]
        public void Settings_DropDownTakesTheEnumName_BadValueShowsTheSpecMessageAndTheOldValueStays()
        {
            // Item 3 of the RTU node takes the parity enum member's name, and the stop bits stay
            // at their default "1".
            Set(Rtu, 3, "Even偶校验");
            Assert.Equal(Parity_Mode_Type.Even偶校验, nodes.modbus_RTU.modbus_RTU_spec.Parity_Mode);
            Assert.Equal("1", nodes.modbus_RTU.modbus_RTU_spec.stop_num);

            Exception ip = Assert.ThrowsAny<Exception>(() => Set(Tcp, 1, "300.1.1.1"));
            Assert.Contains("IP地址输入不正确", ip.Message);
            Exception port = Assert.ThrowsAny<Exception>(() => Set(Tcp, 4, "abc"));
            Assert.Contains("端口必须为数字", port.Message);
            Assert.Equal("192.168.1.254", nodes.modbus.Modbus_nodes_spec.IP_ADDRESS);
            Assert.Equal("502", nodes.modbus.Modbus_nodes_spec.ModbusTCP_Port);
        }

        [Fact]
        public void Commands_EachGetAFreeMappingAddress_ConflictsAreRefusedAndTheOldValueStays()
        {
            nodes.AddChildNode(Rtu);
            nodes.AddChildNode(Slave);
            nodes.AddChildNode(Slave);
            // Each new command takes the lowest free single address in area 1: first 0x0000, then
            // 0x0001.
            Assert.Equal(new[] { "0x0000", "0x0001" }, new[] { Command(0).Image_Start_Add, Command(1).Image_Start_Add });

            // Five registers from 0x0000 would cover 0x0000–0x0004 and overlap command 1 at
            // 0x0001, so the change is refused and the count stays 1.
            Exception count = Assert.ThrowsAny<Exception>(() => Set(Index(2, 0, 0), 3, "5"));
            Assert.Contains("地址有冲突", count.Message);
            Assert.Equal("1", Command(0).Register_Num);
            Assert.ThrowsAny<Exception>(() => Set(Index(2, 0, 0), 5, "0x0001"));
            Assert.Equal("0x0000", Command(0).Image_Start_Add);

            // Moving the start to 0x0010 first makes room, and five registers then span
            // 0x0010–0x0014 (end = start + count − 1). The list comes back in ascending start
            // order.
            Set(Index(2, 0, 0), 5, "0x0010");
            Set(Index(2, 0, 0), 3, "5");
            Assert.Equal(new[] { 0x0001, 0x0010 }, Image_Area.GetAreaList(1).Select(a => a.start));
            Assert.Equal(0x0014, Image_Area.GetAreaList(1)[1].end);

            // the top address 0x1FFF in use: a new command takes the first free address above the others
            Set(Index(2, 1, 0), 5, "0x1FFF");
            // With command 1 moved to 0x1FFF, the new command gets 0x0015, the first address after
            // command 0's end at 0x0014.
            nodes.AddChildNode(Slave);
            Assert.Equal("0x0015", Command(2).Image_Start_Add);
            Assert.Equal(new[] { 0x0010, 0x0015, 0x1FFF }, Image_Area.GetAreaList(1).Select(a => a.start));
        }

        [Theory]
        [InlineData("功能码1", 0, "0x Coil(0区 线圈)")]
        [InlineData("功能码15", 0, "0x Coil(0区 线圈)")]
        [InlineData("功能码2", 1, "1x Discrete Input(1区 离散量输入)")]
        [InlineData("功能码4", 3, "3x Input Register(3区 输入寄存器)")]
        [InlineData("功能码3", 4, "4x Holding Register(4区 保持寄存器)")]
        [InlineData("功能码16", 4, "4x Holding Register(4区 保持寄存器)")]
        public void FunctionCode_MovesTheCommandToItsMappingArea(string code, int area, string image)
        {
            // A new command starts in area 1 and its function code moves it. Codes 1 and 15 go to
            // area 0, 2 stays in 1, 4 goes to 3, and 3 and 16 go to 4, so area 1 is empty unless
            // the target is 1.
            nodes.AddChildNode(Rtu);
            nodes.AddChildNode(Slave);
            Set(Index(2, 0, 0), 1, code);
            Assert.Equal(image, Command(0).Image);
            Assert.Single(Image_Area.GetAreaList(area));
            Assert.Equal(area == 1 ? 1 : 0, Image_Area.GetAreaList(1).Count);
        }

        [Fact]
        public void SlaveMode_RemovesAllSlavesAndReturnsTheirAddresses()
        {
            nodes.AddChildNode(Rtu);
            nodes.AddChildNode(Slave);
            Set(Rtu, 0, "Modbus_RTU_SlaveMode从站模式");
            Assert.Empty(nodes.modbus_RTU.modbus_RTU_slaves);
            Assert.Empty(Image_Area.GetAreaList(1));
            // In slave mode, ItemsEnable from index 4 on becomes false, false, true, true.
            Assert.Equal(new[] { false, false, true, true }, nodes.modbus_RTU.ItemsEnable.Skip(4).ToArray());
        }

        [Fact]
        public void DeleteAndRename_ReturnAddressesAndSlaveNumbers()
        {
            nodes.AddChildNode(Rtu);
            nodes.AddChildNode(Rtu);
            nodes.AddChildNode(Slave);
            nodes.AddChildNode(Slave);
            // Command 1 of the first slave is renamed. Deleting command 0 shifts it to index 0
            // with its name kept and frees 0x0000, leaving only 0x0001 in the map.
            nodes.SetNickName(Index(2, 1, 0), "Meter A");
            Assert.Equal("Meter A", nodes.GetNickName(Index(2, 1, 0)));

            nodes.DelNode(Index(2, 0, 0));
            Assert.Equal("Meter A", nodes.GetNickName(Index(2, 0, 0)));
            Assert.Equal(new[] { 0x0001 }, Image_Area.GetAreaList(1).Select(a => a.start));

            // DelAllNodes removes the slave's commands and frees all their addresses. Deleting the
            // slave afterwards leaves only the second slave (Slave_ID 2), and the last assertion
            // checks the slave number state afterwards.
            nodes.DelAllNodes(Slave);
            Assert.Empty(Image_Area.GetAreaList(1));
            nodes.DelNode(Slave);
            Assert.Equal("2", nodes.modbus_RTU.modbus_RTU_slaves.Single().modbus_RTU_slave_spec.Slave_ID);
            Assert.Equal(1, nodes.modbus_RTU.modbus_RTU_slave_NodeID[0]);
        }

        [Fact]
        public void SlaveNumber_InUseIsRefused_AChangedNumberIsFreeAgain()
        {
            nodes.AddChildNode(Rtu);
            nodes.AddChildNode(Rtu);
            // The two slaves got numbers 1 and 2, so giving the second one number 1 is refused and
            // it keeps 2.
            Exception used = Assert.ThrowsAny<Exception>(() => Set(Index(1, 1, 1), 0, "1"));
            Assert.Contains("从站号已被占用", used.Message);
            Assert.Equal("2", nodes.modbus_RTU.modbus_RTU_slaves[1].modbus_RTU_slave_spec.Slave_ID);

            // Changing the first slave to 5 frees 1, so a third slave again gets 1, the lowest
            // free number.
            Set(Slave, 0, "5");
            nodes.AddChildNode(Rtu);
            Assert.Equal("1", nodes.modbus_RTU.modbus_RTU_slaves[2].modbus_RTU_slave_spec.Slave_ID);
        }

        [Fact]
        public void Table1997_NumbersItemsInTheMetersOwnRanges()
        {
            DT_T645_Table table = new DT_T645_Table((byte)Version_Type.版本1997);
            Assert.Equal("A1 20", table.GetInfo().versionTable[25, 1]);
            int[] rows = { 0, 3, 4, 21, 22, 25, 26, 41 };
            table.SetInfo(rows.Select(n => new ValuesCheck { num = n, Value = n * 4 }).ToList());
            // Each item is three bytes with its number first. The endpoints asserted show rows
            // grouped into blocks that skip numbers: rows 0–3 become 1–4, 4–21 become 19–36, 22–25
            // become 41–44 and 26–41 become 49–64.
            byte[] bytes = table.GetValueBytes();
            Assert.Equal(new byte[] { 1, 4, 19, 36, 41, 44, 49, 64 }, Enumerable.Range(0, rows.Length).Select(i => bytes[i * 3]));

            DT_T645_Table back = new DT_T645_Table((byte)Version_Type.版本1997);
            // Reading the bytes into a new 1997 table maps the numbers back to the same rows, and
            // the values return as well, so row 41 holds 41 × 4 = 164.
            back.SetValueBytes(bytes);
            Assert.Equal(rows, back.GetInfo().valuesList.Select(v => v.num));
            Assert.Equal(41 * 4, back.GetInfo().valuesList.Last().Value);
        }

        [Fact]
        public void MeterTables_ShowReactiveQuantitiesInKvarAndKvarh()
        {
            foreach (Version_Type version in new[] { Version_Type.版本1997, Version_Type.版本2007 })
            {
                // This is checked in both the 1997 and 2007 tables, row by row, against the unit
                // in column 4.
                string[,] table = new DT_T645_Table((byte)version).GetInfo().versionTable;
                for (int i = 0; i < table.GetLength(0); i++)
                    if (table[i, 0].Contains("无功"))
                        Assert.Equal(table[i, 0].Contains("电能") ? "kvarh" : "kvar", table[i, 4]);
            }
        }

        [Fact]
        public void MeterVersionChange_DropsTheOtherVersionsItemsAndTheirAddresses()
        {
            nodes.AddChildNode(Index(0, 2, -1));
            // After the switch to 1997 the item set before it is dropped from the value list, and
            // area 3 is left empty.
            Image_Area.GetSpecialArea(3, 0, 4);
            nodes.SetDT_645TableInfo(Index(1, 0, 2), new List<ValuesCheck> { new ValuesCheck { num = 5, Value = 0 } });
            Set(Index(1, 0, 2), 1, "版本1997");
            DT_645TableInfo info = nodes.GetDT_645TableInfo(Index(1, 0, 2));
            Assert.Equal(Version_Type.版本1997, info._versionType);
            Assert.Empty(info.valuesList);
            Assert.Empty(Image_Area.GetAreaList(3));
        }
    }
}
