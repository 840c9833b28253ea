/*
 * Checks that settings specs survive a round trip through their byte form. For the Modbus-TCP spec
 * the first ten bytes are the MAC and then the IP. For the meter slave spec the first six bytes
 * are its address, which is then read back.
 */
using System.Linq;
using MG_S2MOD;
using Xunit;

namespace QUALETRO.Tests
{
    public class ValueBytesTests
    {
        [Fact]
        public void ModbusTcpSettings_RoundTripThroughBytes_MacComesBackZero()
        {
            Modbus_Nodes_Spec spec = new Modbus().Modbus_nodes_spec;
            spec.MAC_ADDRESS = "0A:1B:2C:3D:4E:5F";
            spec.IP_ADDRESS = "10.20.30.40";
            spec.ModbusTCP_Port = "503";
            byte[] bytes = spec.GetValueBytes();
            Assert.Equal(new byte[] { 0x0A, 0x1B, 0x2C, 0x3D, 0x4E, 0x5F, 10, 20, 30, 40 }, bytes.Take(10).ToArray());

            Modbus_Nodes_Spec back = new Modbus().Modbus_nodes_spec;
            // Reading back restores the IP and port but leaves the MAC at zeros and the subnet
            // mask at 255.255.255.0.
            back.SetValueBytes(bytes);
            Assert.Equal("00:00:00:00:00:00", back.MAC_ADDRESS);
            Assert.Equal("10.20.30.40", back.IP_ADDRESS);
            Assert.Equal("255.255.255.0", back.SUBNET_MASK);
            Assert.Equal("503", back.ModbusTCP_Port);
        }

        [Theory]
        [InlineData(Version_Type.版本2007, new byte[] { 0x01, 0, 0, 0, 0, 0 }, "000000000001")]
        [InlineData(Version_Type.版本1997, new byte[] { 0x01, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA }, "AAAAAAAAAA01")]
        public void MeterAddress_IsPaddedReversedAndReadBackAsHex(Version_Type version, byte[] address, string readBack)
        {
            DT_T645_Slave slave = new DT_T645_Slave(new DT_T645());
            slave.dt_DT645_Slave_Spec.Version = version;
            // The default slave ID is written low byte first, padded with 0x00 for 2007 and 0xAA
            // for 1997. On read-back the six bytes are shown as hex with the last byte first, so
            // 01 AA AA AA AA AA becomes AAAAAAAAAA01.
            byte[] bytes = slave.dt_DT645_Slave_Spec.GetValueBytes();
            Assert.Equal(address, bytes.Take(6).ToArray());

            DT_T645_Slave back = new DT_T645_Slave(new DT_T645());
            back.dt_DT645_Slave_Spec.SetValueBytes(bytes);
            Assert.Equal(readBack, back.dt_DT645_Slave_Spec.Slave_ID);
            Assert.Equal(version, back.dt_DT645_Slave_Spec.Version);
        }
    }
}
