// Stand-in for the Windows COM component that Interop.ChannelUtils wraps, for machines without COM.
namespace ChannelUtils.Stubs
{
    using System;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// What the socket and COM-port channels share: Open, Close, Exchange, Write and Read with
    /// their events, the session figures and the reconnect settings. A subclass does the I/O.
    /// </summary>
    public abstract class Channel : ISession, IReconnect
    {
        private readonly ChannelUtilsServer server;
        private readonly string id = Guid.NewGuid().ToString("B");
        private bool open;

        protected Channel(ChannelUtilsServer server)
        {
            this.server = server;
        }

        public DateTime StartDT { get; private set; }

        public DateTime FinishDT { get; private set; }

        public ulong Duration
        {
            get { return (ulong)((this.open ? DateTime.Now : this.FinishDT) - this.StartDT).TotalMilliseconds; }
        }

        public ulong Success { get; private set; }

        public ulong Fail { get; private set; }

        public ulong Attempts { get; set; }

        public ulong Interval { get; set; }

        public ISession Session
        {
            get { return this; }
        }

        public IReconnect Reconnect
        {
            get { return this; }
        }

        protected abstract string Name { get; }

        protected abstract void Connect();

        protected abstract void Disconnect();

        /// <summary>
        /// Returns the count of bytes written.
        /// </summary>
        protected abstract int Send(byte[] data);

        /// <summary>
        /// Returns the bytes received, or null when the far end has closed the channel.
        /// </summary>
        protected abstract byte[] Receive();

        /// <summary>
        /// Tries once, then Reconnect.Attempts more times, Reconnect.Interval ms apart.
        /// </summary>
        public void Open()
        {
            for (ulong n = 0; ; n++)
            {
                try
                {
                    this.Connect();
                    break;
                }
                catch (Exception e)
                {
                    if (n >= this.Attempts)
                    {
                        this.Error("Open", e);
                        return;
                    }
                }
                Thread.Sleep(TimeSpan.FromMilliseconds(this.Interval));
            }
            this.open = true;
            this.StartDT = DateTime.Now;
            this.server.Raise(sink => sink.OnInfo(this.id, "Opened " + this.Name));
        }

        public void Close()
        {
            if (!this.open)
            {
                return;
            }
            this.Disconnect();
            this.open = false;
            this.FinishDT = DateTime.Now;
            this.server.Raise(sink => sink.OnInfo(this.id, "Closed " + this.Name));
        }

        public bool Connected()
        {
            return this.open;
        }

        public TResultExec Exchange(Array AQuery, out Array AReturn)
        {
            byte[] query = (byte[])AQuery;
            TResultExec result = this.Run("Exchange", () => { this.Send(query); return this.Receive(); }, out byte[] reply, out _);
            AReturn = reply;
            this.server.Raise(sink => sink.OnExchange(query, reply, result));
            return result;
        }

        public TResultExec Write(Array AQuery, ref ushort ABytesTrans, ref ushort AErrorCode)
        {
            byte[] query = (byte[])AQuery;
            int written = 0;
            TResultExec result = this.Run("Write", () => { written = this.Send(query); return query; }, out _, out ushort code);
            ushort bytes = (ushort)written;
            ABytesTrans = bytes;
            AErrorCode = code;
            this.server.Raise(sink => sink.OnWrite(query, bytes, code, result));
            return result;
        }

        public TResultExec Read(out Array AReturn, ref ushort ABytesTrans, ref ushort AErrorCode)
        {
            TResultExec result = this.Run("Read", this.Receive, out byte[] data, out ushort code);
            ushort bytes = (ushort)data.Length;
            AReturn = data;
            ABytesTrans = bytes;
            AErrorCode = code;
            this.server.Raise(sink => sink.OnRead(data, bytes, code, result));
            return result;
        }

        /// <summary>
        /// Runs one I/O call and counts it in the session: exClose on a channel that isn't open or
        /// that the far end closed, exError with an error code and OnError when the I/O fails.
        /// </summary>
        private TResultExec Run(string what, Func<byte[]> io, out byte[] data, out ushort code)
        {
            TResultExec result = TResultExec.exClose;
            Exception error = null;
            data = Array.Empty<byte>();
            code = 0;
            if (this.open)
            {
                try
                {
                    data = io();
                    result = data != null ? TResultExec.exGood : TResultExec.exClose;
                }
                catch (Exception e)
                {
                    error = e;
                    result = TResultExec.exError;
                    code = (ushort)(e is SocketException socketError ? (int)socketError.SocketErrorCode : e.HResult);
                }
            }
            if (result == TResultExec.exGood)
            {
                this.Success++;
            }
            else
            {
                this.Fail++;
            }
            if (data == null)
            {
                data = Array.Empty<byte>();
                this.Close();
            }
            if (error != null)
            {
                this.Error(what, error);
            }
            return result;
        }

        private void Error(string what, Exception e)
        {
            this.server.Raise(sink => sink.OnError(this.id, what + " " + this.Name, e.Message));
        }
    }
}
