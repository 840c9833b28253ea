/*
 * Talks to a server over one TCP connection, using a byte-echo handshake before each transfer.
 * After MGWServerConnect opens the socket, SendDatas runs SendCommand (two echoed 10,10 exchanges)
 * and then writes the payload. GetDatas runs GetCommand (one echoed 11,11 exchange plus a trailing
 * 11,11), then drains the socket until it stays quiet and strips a two-byte length header.
 * RecvDatas reads a two-byte status reply. Every method uses the single localSocket, so a
 * connection must be open before any transfer and calls must not interleave.
 */
using System.Net;
using System.Net.Sockets;
using System;
using System.Linq;
using MG_S2MOD;
using MG_S2TOOLS;
namespace MG_S2BLL
{
    public class NetManager
    {
        /// <summary>
        /// Selects the error text: "zh" gives the Chinese messages, and any other value, including
        /// null, gives the English ones.
        /// </summary>
        public string Language;
        /// <summary>
        /// The one connection every method reads and writes; each MGWServerConnect call replaces
        /// it.
        /// </summary>
        private Socket localSocket;
        /// <summary>
        /// 应用程序连接服务器
        /// </summary>
        /// <param name="iep">服务器地址及端口</param>
        /// <returns></returns>
        public bool MGWServerConnect(IPEndPoint iep)
        {
            try
            {
                // Closes any earlier connection first, so reconnecting does not leave the old
                // socket open.
                if (localSocket != null) localSocket.Close();
                localSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                localSocket.Connect(iep);
                // Set after Connect, so it bounds each blocking Receive below to 40 seconds rather
                // than the connect itself; an expired wait throws SocketException.
                localSocket.ReceiveTimeout = 40000;
            }
            catch (Exception ex)
            {
                // The socket is closed before the exception goes back to the caller.
                localSocket.Close();
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// 中断连接
        /// </summary>
        public void MGWServerDisConnect()
        {
            // Needs a socket opened by MGWServerConnect; Shutdown disables sending and receiving
            // before Close releases the socket.
            localSocket.Shutdown(SocketShutdown.Both);
            localSocket.Close();
        }
        /// <summary>
        /// 向服务器发送命令
        /// </summary>
        /// <returns></returns>
        private bool SendCommand()
        {
            try
            {
                // The server must echo these two bytes back, and this exchange happens twice
                // before the payload may follow.
                byte[] byte_send = new byte[2] { 10, 10 };

                localSocket.Send(byte_send, byte_send.Length, 0);

                byte[] byte_confirm = new byte[2];

                // Receive blocks up to the timeout, and the reply must equal the sent pair byte
                // for byte.
                localSocket.Receive(byte_confirm);
                if (byte_confirm[0] != byte_send[0] | byte_confirm[1] != byte_send[1])
                {
                    if (Language == "zh")
                    {
                        throw new Exception("第一次命令确认失败！");
                    }
                    else
                    {
                        throw new Exception("The first order confirmation failure！");
                    }

                }
                // This is the second round of the same exchange, and it uses the same buffer as
                // the first.
                localSocket.Send(byte_send, byte_send.Length, 0);
                byte_confirm.Initialize();

                localSocket.Receive(byte_confirm);
                if (byte_confirm[0] != byte_send[0] | byte_confirm[1] != byte_send[1])
                {
                    if (Language == "zh")
                    {
                        throw new Exception("第二次命令确认失败！");
                    }
                    else
                    {
                        throw new Exception("The Second order confirmation failure！");
                    }
                   

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Every mismatch throws, so reaching this return means both echoes matched.
            return true;
        }
        /// <summary>
        /// 从服务器收到命令
        /// </summary>
        /// <returns></returns>
        private bool GetCommand()
        {
            try
            {
                // The pair is sent, its echo is checked, and then it is sent once more without
                // waiting for a reply; GetDatas reads whatever follows.
                byte[] byte_send = new byte[2] { 11, 11 };

                localSocket.Send(byte_send, byte_send.Length, 0);

                byte[] byte_confirm = new byte[2];

                localSocket.Receive(byte_confirm);
                if (byte_confirm[0] != byte_send[0] | byte_confirm[1] != byte_send[1])
                {
                    if (Language == "zh")
                    {
                        throw new Exception("第一次命令确认失败！");
                    }
                    else
                    {
                        throw new Exception("The first order confirmation failure！");
                    }
                    
                }
                localSocket.Send(byte_send, byte_send.Length, 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// 应用程序向服务器发送通讯数据
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public bool SendDatas(Byte[] datas)
        {
            try
            {
                // The payload goes out only after both handshake rounds succeed, and the array is
                // written as is with no length prefix added here.
                if (!SendCommand())
                    return false;
                localSocket.Send(datas, datas.Length, 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// 应用程序接收服务器通讯数据
        /// </summary>
        /// <returns></returns>
        public byte[] GetDatas()
        {
            // Grows with each read; if nothing arrives it stays empty and triggers the no-data
            // error below.
            byte[] alldatas=new byte[0];
            // Reused receive buffer, so a single read takes at most 1000 bytes.
            byte[] datas=new byte[1000];
            try
            {
                if (!GetCommand())
                {
                    return alldatas;
                }
                TimeSpan idleTime=new TimeSpan();
                DateTime dt_old=DateTime.Now;
                // Polls until 500 ms pass with no new bytes. dt_old moves to the time of the
                // latest read, while dt_new is taken at the top of each pass. Any pass that read
                // data therefore gives a negative idle time, and the loop goes on.
                while (idleTime.TotalMilliseconds < 500)
                {
                    DateTime dt_new = DateTime.Now;
                    int available = localSocket.Available;
                    while (localSocket.Available > 0)
                    {
                        
                        available = localSocket.Available;
                        dt_old = DateTime.Now;
                        // Caps one Receive at the buffer size, and only the bytes actually
                        // returned are appended.
                        if (available > 1000)
                        {
                            available = localSocket.Receive(datas, 1000, SocketFlags.None);
                            alldatas = alldatas.Concat(HexStringToByte.MyByteTakeSpecial(datas, 0, available)).ToArray();
                        }
                        else
                        {
                            available = localSocket.Receive(datas, available, SocketFlags.None);
                            alldatas = alldatas.Concat(HexStringToByte.MyByteTakeSpecial(datas, 0, available)).ToArray();
                        }
                    }
                    idleTime= dt_new - dt_old;

                }
                ushort len;
                if (alldatas.Length < 2)
                {
                    if (Language == "zh")
                        throw new Exception("没有收到数据！");
                    else
                        throw new Exception("No data received！");
                }
                // The two header bytes are swapped before BitConverter reads them, which gives a
                // big-endian length on a little-endian machine. For example, the header 0x00 0x0A
                // gives len 10, so 8 bytes from offset 2 are returned: the length counts its own
                // two bytes.
                len= BitConverter.ToUInt16(new byte[] { alldatas[1] ,alldatas[0] },0);
                return HexStringToByte.MyByteTakeSpecial(alldatas, 2, (len-2));
            }
            catch (Exception ex)
            {
                throw ex ;
            }
        }
        /// <summary>
        /// 校验服务器通讯数据是否接收正确
        /// </summary>
        /// <returns></returns>
        public bool RecvDatas()
        {
            // A reply of 160,160 returns true and 255,255 returns false; any other pair throws
            // ArgumentOutOfRangeException.
            byte[] confirm_true = new byte[] { 160, 160 };
            byte[] confirm_false = new byte[] { 255, 255 };

            byte[] byte_recv=new byte[2];
            localSocket.Receive(byte_recv);

            if (byte_recv[0] == confirm_true[0] & byte_recv[1] == confirm_true[1])
                return true;
            else if (byte_recv[0] == confirm_false[0] & byte_recv[1] == confirm_false[1])
                return false;
            else
            {
                if (Language == "zh")
                {
                    throw new ArgumentOutOfRangeException(null, "接收命令字符错误！");
                }
                else
                {
                   throw new ArgumentOutOfRangeException(null, "The receive data error ！");
                }
               
            }
        }
    }
}
