using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using ClientInterface;
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;
using Xunit;

namespace Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void LogonResponseFramedByZipUnZipReachesTheLogonEvent()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            CTSClient client = new CTSClient();
            CTSPackets.LogonResponse? received = null;
            ManualResetEvent done = new ManualResetEvent(false);
            client.OnLogOnResponse += r => { received = r; done.Set(); };
            client.Connect("U1", "pw", "", "127.0.0.1", port, 1, 0, 0);
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                CTSPackets.LogonResponse response = new CTSPackets.LogonResponse();
                int size = Marshal.SizeOf(response);
                response.MsgHeader = CTSUtils.GetHeader(121, size);
                response.ClientId = "U1";
                response.LastOrderNo = 41;
                byte[] frame = new ZipUnZip().DataCompress(CTSUtils.StructureToByte(response, size));
                // Split the frame in two sends: the receive path must wait for the whole frame.
                peer.GetStream().Write(frame, 0, 3);
                Thread.Sleep(100);
                peer.GetStream().Write(frame, 3, frame.Length - 3);
                Assert.True(done.WaitOne(5000));
            }
            listener.Stop();
            Assert.Equal("U1", received.Value.ClientId);
            Assert.Equal(42, client.IntOrdNo);
        }

        [Fact]
        public void ErrorMessagesForKnownAndUnknownCodes()
        {
            Assert.Contains("New Password Updated Successfully", CTSUtils.ErrorMessage((short)CTSEnums.ValidationErrorCode.ChangePasswordSuccess));
            Assert.Contains("Password Mismatch", CTSUtils.ErrorMessage(116));
            Assert.Equal("Market is Closed", CTSUtils.ExchErrorMessage(401).Trim());
            Assert.Equal("", CTSUtils.ExchErrorMessage(999).Trim());
        }

        [Fact]
        public void WireStructSizes()
        {
            Assert.Equal(275, Marshal.SizeOf(typeof(CTSPackets.OrderRequest)));
            Assert.Equal(1072, Marshal.SizeOf(typeof(CTSPackets.DownLoadData)));
            Assert.Equal(240, Marshal.SizeOf(typeof(CTSBcastPackets.MarketPicture)));
        }
    }
}
