/*
 * Runs the configuration client's network path against a Gateway listening on the loopback
 * interface. Because xUnit builds a new instance for every test, each test resets the static
 * Image_Area address map and starts its own gateway, and Dispose stops it. Configuration builds a
 * known model through NodesManager, and Download sends its bytes behind a length prefix and reads
 * the gateway's answer. The upload tests read the bytes back and rebuild the model, both directly
 * and on a Form_Config. The last two tests use a scripted listener to check NetManager's error
 * messages, and check that connecting again disposes the socket being replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Threading.Tasks;
using GatewayStub;
using MG_S2BLL;
using MG_S2MOD;
using Xunit;

namespace QUALETRO.Tests
{
    public class GatewayTests : IDisposable
    {
        private readonly Gateway gateway = new Gateway(0, null);
        private readonly IPEndPoint endPoint;

        public GatewayTests()
        {
            Image_Area.Initialization();
            gateway.Start();
            // The port is read only after Start, so the endpoint follows whatever port the started
            // gateway reports.
            endPoint = new IPEndPoint(IPAddress.Loopback, gateway.Port);
        }

        public void Dispose()
        {
            gateway.Stop();
        }

        internal static NodeIndex Index(int level, int index, int parent)
        {
            return new NodeIndex { Nodelevel = level, Nodeindex = index, NodeParentindex = parent };
        }

        internal static NodesManager Configuration(NodesManager nodes)
        {
            nodes.ModifyNodes(new ValueInfo { Nodeindex = Index(0, 0, -1), Valueindex = 1, Value = "10.0.0.7" });
            nodes.AddChildNode(Index(0, 1, -1));
            // Adding to the slave node twice creates commands 0 and 1 under the first slave, and
            // the next two lines edit command 1 at (2,1,0).
            nodes.AddChildNode(Index(1, 0, 1));
            nodes.AddChildNode(Index(1, 0, 1));
            nodes.ModifyNodes(new ValueInfo { Nodeindex = Index(2, 1, 0), Valueindex = 1, Value = "功能码3" });
            nodes.ModifyNodes(new ValueInfo { Nodeindex = Index(2, 1, 0), Valueindex = 3, Value = "10" });
            nodes.AddChildNode(Index(0, 2, -1));
            nodes.SetDT_645TableInfo(Index(1, 0, 2), new List<ValuesCheck> { new ValuesCheck { num = 0, Value = 0 }, new ValuesCheck { num = 19, Value = 4 } });
            return nodes;
        }

        // As Form_Config.Thread_DownLoad does it.
        private bool Download(NodesManager nodes)
        {
            byte[] sendData = nodes.GetDatas();
            // Only the low two bytes of the int length are sent ahead of the data. On a
            // little-endian machine a 300-byte model gets the prefix 0x2C 0x01.
            byte[] buf = BitConverter.GetBytes(sendData.Length);
            NetManager net = new NetManager();
            net.MGWServerConnect(endPoint);
            net.SendDatas(new[] { buf[0], buf[1] }.Concat(sendData).ToArray());
            bool saved = net.RecvDatas();
            net.MGWServerDisConnect();
            return saved;
        }

        [Fact]
        public void Download_GatewayAnswersSaved()
        {
            Assert.True(Download(Configuration(new NodesManager())));
        }

        [Fact]
        public void Upload_BringsBackTheConfigurationThatWasDownloaded()
        {
            NodesManager sent = Configuration(new NodesManager());
            Assert.True(Download(sent));

            NetManager net = new NetManager();
            net.MGWServerConnect(endPoint);
            // The gateway now holds the downloaded model, so GetDatas returns its bytes. On a
            // gateway that never received a download the same call throws, as the error test
            // shows.
            byte[] datas = net.GetDatas();
            net.MGWServerDisConnect();
            // The sent model's addresses are still in the static map, so the map is reset before
            // the model is rebuilt from the uploaded bytes.
            Image_Area.Initialization();
            NodesManager back = new NodesManager();
            back.SetDatas(datas);

            // Equal serialisations are the round-trip check, and the assertions after it
            // spot-check single fields.
            Assert.Equal(sent.GetDatas(), back.GetDatas());
            Assert.Equal("10.0.0.7", back.modbus.Modbus_nodes_spec.IP_ADDRESS);
            Assert.Equal(2, back.modbus_RTU.modbus_RTU_slaves[0].modbus_RTU_CMDs.Count);
            Assert.Equal("10", back.modbus_RTU.modbus_RTU_slaves[0].modbus_RTU_CMDs[1].modbus_RTU_CMD_Spec.Register_Num);
            Assert.Equal(new[] { 0, 19 }, back.GetDT_645TableInfo(Index(1, 0, 2)).valuesList.Select(v => v.num));

            // rebuilt on the form as Up_Load_Click does it: the model it drops releases no addresses when collected
            using (Form_Config form = new Form_Config())
            {
                Image_Area.Initialization();
                FormConfigTests.Field<NodesManager>(form, "nodesManager").SetDatas(datas);
                form.OutIn();
            }
            // Forcing a collection and waiting for pending finalizers makes any release by the
            // model the form dropped happen before the check. Starts 0 and 4 show that the meter
            // items kept their area 3 addresses.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal(new[] { 0, 4 }, Image_Area.GetAreaList(3).Select(a => a.start));
        }

        [Fact]
        public void Upload_ThatFails_KeepsTheAddressMap()
        {
            using (Form_Config form = new Form_Config())
            {
                Configuration(FormConfigTests.Field<NodesManager>(form, "nodesManager"));
                // Set by reflection so the form uploads from this test's gateway.
                typeof(Form_Config).GetField("ipEndPoint", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, endPoint);
                IntPtr handle = form.Handle; // the upload thread calls back through the form's handle
                ToolStripProgressBar progress = FormConfigTests.Field<ToolStripProgressBar>(form, "toolStripProgressBar1");
                ToolStripStatusLabel status = FormConfigTests.Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1");
                using (FormsTests.Answer(DialogResult.OK))
                {
                    // Nothing has been downloaded to this gateway, so the upload fails.
                    FormsTests.Call(form, "Up_Load_Click", null, EventArgs.Empty);
                    // the upload thread's last call on the form resets the progress bar after its message is answered
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while (!(status.Text == "Failure to upload data！" && progress.Value == 0) && DateTime.Now < end)
                        Application.DoEvents();
                    // Another half second of message pumping lets callbacks queued after the
                    // status change run before the assertions.
                    for (end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; )
                        Application.DoEvents();
                }
                Assert.Equal("Failure to upload data！", status.Text);
                // End 9 is command 1's ten registers in area 4, so the failed upload left the
                // address map of the form's model in place.
                Assert.Equal(new[] { 9 }, Image_Area.GetAreaList(4).Select(a => a.end));
            }
        }

        [Fact]
        public void NoAnswerOrAnUnexpectedAnswer_IsReportedInTheExceptionsMessage()
        {
            NetManager net = new NetManager();
            net.MGWServerConnect(endPoint);
            // This gateway has received no download, so GetDatas has nothing to return and throws
            // with this message.
            Assert.Equal("No data received！", Assert.ThrowsAny<Exception>(() => net.GetDatas()).Message);
            net.MGWServerDisConnect();

            // a gateway that confirms the download command, then answers 01 02 instead of saved/failed
            TcpListener fake = new TcpListener(IPAddress.Loopback, 0);
            fake.Start();
            // Each exchange reads two bytes and sends one two-byte answer. The final Receive keeps
            // the connection open until the client sends more or closes.
            Task.Run(() =>
            {
                using (Socket peer = fake.AcceptSocket())
                {
                    byte[] got = new byte[2];
                    foreach (byte[] answer in new[] { new byte[] { 10, 10 }, new byte[] { 10, 10 }, new byte[] { 1, 2 } })
                    {
                        peer.Receive(got);
                        peer.Send(answer);
                    }
                    peer.Receive(got);
                }
            });
            net.MGWServerConnect(new IPEndPoint(IPAddress.Loopback, ((IPEndPoint)fake.LocalEndpoint).Port));
            // Sends a zero length prefix with no data. After the two 10 10 answers, the third
            // answer 01 02 makes RecvDatas throw ArgumentOutOfRangeException with this message.
            net.SendDatas(new byte[] { 0, 0 });
            Assert.Equal("The receive data error ！", Assert.Throws<ArgumentOutOfRangeException>(() => net.RecvDatas()).Message);
            net.MGWServerDisConnect();
            fake.Stop();
        }

        [Fact]
        public void Connect_ClosesTheSocketItReplacesAndOneThatCouldNotConnect()
        {
            NetManager net = new NetManager();
            net.MGWServerConnect(endPoint);
            Socket first = FormConfigTests.Field<Socket>(net, "localSocket");
            // Connecting again on the same NetManager disposes the socket it replaces, so reading
            // Available on the first one throws.
            net.MGWServerConnect(endPoint);
            Assert.Throws<ObjectDisposedException>(() => first.Available);

            // With the gateway stopped the connect fails, and the socket created for that attempt
            // is disposed as well.
            gateway.Stop();
            Assert.ThrowsAny<SocketException>(() => net.MGWServerConnect(endPoint));
            Assert.Throws<ObjectDisposedException>(() => FormConfigTests.Field<Socket>(net, "localSocket").Available);
        }
    }
}
