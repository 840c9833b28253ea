// Stand-in for the gateway's configuration port (a device we do not have).
// It answers the download and upload exchanges that MG_S2BLL.NetManager and
// Form_Config.Thread_DownLoad / Thread_UpLoad speak, keeps the configuration bytes
// last downloaded (in memory and in a file) and uploads exactly those.
// Usage: GatewayStub.exe [port (default 1024)] [file (default gateway.bin)]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GatewayStub
{
    public class Gateway
    {
        static readonly byte[] Download = { 0x0A, 0x0A };
        static readonly byte[] Upload = { 0x0B, 0x0B };
        static readonly byte[] Saved = { 0xA0, 0xA0 };
        static readonly byte[] Failed = { 0xFF, 0xFF };

        private readonly TcpListener listener;
        private readonly string file;
        private byte[] kept;

        public Gateway(int port, string file)
        {
            this.file = file;
            if (file != null && File.Exists(file))
                kept = File.ReadAllBytes(file);
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                Socket client;
                try { client = listener.AcceptSocket(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                try { Handle(client); }
                catch (Exception ex) { Console.WriteLine("connection ended: " + ex.Message); }
                finally { client.Close(); }
            }
        }

        private void Handle(Socket client)
        {
            client.ReceiveTimeout = 2000;
            byte[] command = Receive(client, 2);
            if (command.Length < 2) return;
            if (command[0] == Download[0] && command[1] == Download[1])
            {
                client.Send(Download);
                Receive(client, 2);
                client.Send(Download);
                byte[] length = Receive(client, 2);
                int count = length.Length == 2 ? BitConverter.ToUInt16(length, 0) : 0;
                byte[] datas = Receive(client, count);
                if (length.Length < 2 || datas.Length < count)
                {
                    client.Send(Failed);
                    Console.WriteLine("download: " + datas.Length + " of " + count + " bytes came, not saved");
                    return;
                }
                kept = datas;
                if (file != null)
                    File.WriteAllBytes(file, kept);
                client.Send(Saved);
                Console.WriteLine("download: " + count + " bytes saved");
            }
            else if (command[0] == Upload[0] && command[1] == Upload[1])
            {
                client.Send(Upload);
                Receive(client, 2);
                if (kept == null)
                {
                    Console.WriteLine("upload: nothing downloaded yet");
                    return;
                }
                int total = kept.Length + 2;
                client.Send(new byte[] { (byte)(total >> 8), (byte)total });
                client.Send(kept);
                Console.WriteLine("upload: " + kept.Length + " bytes sent");
            }
        }

        // Reads up to count bytes; fewer when the peer stops sending or closes.
        private static byte[] Receive(Socket client, int count)
        {
            byte[] buffer = new byte[count];
            int got = 0;
            try
            {
                while (got < count)
                {
                    int n = client.Receive(buffer, got, count - got, SocketFlags.None);
                    if (n == 0) break;
                    got += n;
                }
            }
            catch (SocketException) { }
            Array.Resize(ref buffer, got);
            return buffer;
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1024;
            string file = args.Length > 1 ? args[1] : "gateway.bin";
            Gateway gateway = new Gateway(port, file);
            gateway.Start();
            Console.WriteLine("gateway stand-in listening on 127.0.0.1:" + gateway.Port + ", keeping " + Path.GetFullPath(file));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
