// Stand-in for the device at the far end of a socket channel, for trying the library on one machine.
namespace ChannelUtils.Stubs
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// Listens on 127.0.0.1 on a port that the system picks and sends back each block it receives.
    /// </summary>
    public sealed class EchoDevice : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public EchoDevice()
        {
            this.listener.Start();
            this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public int Port { get; }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    Socket client = this.listener.AcceptSocket();
                    new Thread(() => Echo(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception e) when (e is SocketException || e is InvalidOperationException)
            {
                // The listener was stopped, while accepting or before.
            }
        }

        private static void Echo(Socket client)
        {
            using (client)
            {
                try
                {
                    byte[] buffer = new byte[ushort.MaxValue];
                    int count;
                    while ((count = client.Receive(buffer)) > 0)
                    {
                        client.Send(buffer, count, SocketFlags.None);
                    }
                }
                catch (SocketException)
                {
                    // The channel went away.
                }
            }
        }

        public void Dispose()
        {
            this.listener.Stop();
        }
    }
}
