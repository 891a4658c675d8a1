// Stand-in for the Windows COM component that Interop.ChannelUtils wraps, for machines without COM.
namespace ChannelUtils.Stubs
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A COM-port channel whose serial device is a loopback plug: the bytes written come back on
    /// the next read, at most BufSize of them a read. The line settings and timeouts are kept.
    /// </summary>
    public sealed class ComPortChannel : Channel, IComPort
    {
        private readonly Queue<byte> loopback = new Queue<byte>();

        public ComPortChannel(ChannelUtilsServer server) : base(server)
        {
        }

        public ushort Number { get; set; } = 1;

        public ushort BaudRate { get; set; } = 9600;

        public TByteSize ByteSize { get; set; } = TByteSize.bs8;

        public TParity Parity { get; set; }

        public TStopBits StopBits { get; set; }

        public ushort BufSize { get; set; } = 4096;

        public ushort ReadIntervalTimeout { get; set; }

        public ushort ReadTotalTimeoutConstant { get; set; }

        public ushort ReadTotalTimeoutMultiplier { get; set; }

        public ushort WriteTotalTimeoutConstant { get; set; }

        public ushort WriteTotalTimeoutMultiplier { get; set; }

        protected override string Name
        {
            get { return "COM" + this.Number; }
        }

        protected override void Connect()
        {
        }

        protected override void Disconnect()
        {
        }

        protected override int Send(byte[] data)
        {
            foreach (byte b in data)
            {
                this.loopback.Enqueue(b);
            }
            return data.Length;
        }

        protected override byte[] Receive()
        {
            byte[] data = new byte[Math.Min(this.BufSize, this.loopback.Count)];
            for (int n = 0; n < data.Length; n++)
            {
                data[n] = this.loopback.Dequeue();
            }
            return data;
        }
    }
}
