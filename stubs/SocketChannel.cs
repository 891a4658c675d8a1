// Stand-in for the Windows COM component that Interop.ChannelUtils wraps, for machines without COM.
namespace ChannelUtils.Stubs
{
    using System.Net.Sockets;

    /// <summary>
    /// A TCP channel to Host:Port. TotalTime is the ms that an exchange or a read may wait for the
    /// reply, 0 for no limit.
    /// </summary>
    public sealed class SocketChannel : Channel, ISocket
    {
        private TcpClient client;

        public SocketChannel(ChannelUtilsServer server) : base(server)
        {
        }

        public string Host { get; set; }

        public int Port { get; set; }

        public ushort TotalTime { get; set; }

        public long ReactivateTime { get; set; }

        protected override string Name
        {
            get { return this.Host + ":" + this.Port; }
        }

        protected override void Connect()
        {
            this.client = new TcpClient(this.Host, this.Port);
        }

        protected override void Disconnect()
        {
            this.client.Close();
        }

        protected override int Send(byte[] data)
        {
            return this.client.Client.Send(data);
        }

        protected override byte[] Receive()
        {
            byte[] buffer = new byte[ushort.MaxValue];
            this.client.Client.ReceiveTimeout = this.TotalTime;
            int count = this.client.Client.Receive(buffer);
            return count > 0 ? buffer[..count] : null;
        }
    }
}
