namespace ChannelUtils.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using ChannelUtils.Stubs;
    using Xunit;

    /// <summary>
    /// The library's jobs, with the stand-in of the component behind it as the program joins it.
    /// </summary>
    public class ChannelUtilsTests
    {
        private readonly CoChannelUtils utils = new ChannelUtilsServer();

        /// <summary>
        /// Asserts that Create succeeds before casting, so a kind the component rejects fails the
        /// test here and does not surface later as a null channel.
        /// </summary>
        private T Create<T>(TPortKind kind)
        {
            Assert.True(this.utils.Create(kind, out object value, 0));
            return (T)value;
        }

        [Fact]
        public void SocketExchangeRaisesOnExchangeAndCountsSuccess()
        {
            List<(Array, Array, TResultExec)> seen = new List<(Array, Array, TResultExec)>();
            this.utils.OnExchange += (query, reply, result) => seen.Add((query, reply, result));
            using (EchoDevice device = new EchoDevice())
            {
                ISocket socket = this.Create<ISocket>(TPortKind.pkSocket);
                socket.Host = "127.0.0.1";
                socket.Port = device.Port;
                socket.TotalTime = 5000;
                socket.Open();

                Assert.Equal(TResultExec.exGood, socket.Exchange(new byte[] { 1, 2, 3 }, out Array reply));

                // The echo device sends the three bytes straight back, so the reply and both
                // arrays in the single OnExchange call must equal the query.
                Assert.Equal(new byte[] { 1, 2, 3 }, reply);
                (Array, Array, TResultExec) raised = Assert.Single(seen);
                Assert.Equal(new byte[] { 1, 2, 3 }, raised.Item1);
                Assert.Equal(new byte[] { 1, 2, 3 }, raised.Item2);
                Assert.Equal(TResultExec.exGood, raised.Item3);
                // One exchange that got a reply counts as one success and no failure.
                Assert.Equal(1UL, socket.Session.Success);
                Assert.Equal(0UL, socket.Session.Fail);
            }
        }

        [Fact]
        public void ComPortWriteThenReadRaisesOnlyTheirOwnHandlers()
        {
            List<string> seen = new List<string>();
            this.utils.OnWrite += (query, bytes, code, result) => seen.Add("write " + bytes + " " + result);
            // Indexes the first byte of the reply, so this handler expects Read to have returned
            // at least one byte.
            this.utils.OnRead += (reply, bytes, code, result) => seen.Add("read " + bytes + " " + ((byte[])reply)[0] + " " + result);
            this.utils.OnExchange += (query, reply, result) => seen.Add("exchange");
            IComPort port = this.Create<IComPort>(TPortKind.pkComPort);
            port.Open();
            ushort bytes = 0;
            ushort code = 0;

            // Write sets bytes to 2; Read then overwrites the same variables with its own count.
            Assert.Equal(TResultExec.exGood, port.Write(new byte[] { 7, 8 }, ref bytes, ref code));
            Assert.Equal(2, bytes);
            Assert.Equal(TResultExec.exGood, port.Read(out Array reply, ref bytes, ref code));

            Assert.Equal(new byte[] { 7, 8 }, reply);
            // The OnExchange handler must not appear: Write and Read each raise only their own
            // event, in the order they were called.
            Assert.Equal(new[] { "write 2 exGood", "read 2 7 exGood" }, seen);
        }

        [Fact]
        public void RemovingOneHandlerStopsOnlyThatOne()
        {
            int first = 0;
            int second = 0;
            ICoChannelUtilsEvents_OnExchangeEventHandler one = (query, reply, result) => first++;
            ICoChannelUtilsEvents_OnExchangeEventHandler two = (query, reply, result) => second++;
            this.utils.OnExchange += one;
            this.utils.OnExchange += two;
            IComPort port = this.Create<IComPort>(TPortKind.pkComPort);
            port.Open();

            this.utils.OnExchange -= one;
            // Removing a lambda that was never added matches no delegate, so the handler named two
            // stays subscribed.
            this.utils.OnExchange -= (query, reply, result) => { };
            port.Exchange(new byte[] { 1 }, out _);

            // Handler one was removed before the exchange, so only two runs, and only once.
            Assert.Equal(0, first);
            Assert.Equal(1, second);
        }

        [Fact]
        public void ExchangeBeforeOpenReturnsExClose()
        {
            TResultExec seen = TResultExec.exGood;
            this.utils.OnExchange += (query, reply, result) => seen = result;
            IComPort port = this.Create<IComPort>(TPortKind.pkComPort);

            // The port was never opened, so Exchange does no I/O and returns exClose. It still
            // raises OnExchange with that result and counts one failure.
            Assert.Equal(TResultExec.exClose, port.Exchange(new byte[] { 1 }, out _));
            Assert.Equal(TResultExec.exClose, seen);
            Assert.Equal(1UL, port.Session.Fail);
        }

        [Fact]
        public void OpenWhereNothingListensRaisesOnErrorAndStaysClosed()
        {
            // Binding to port 0 and stopping at once yields a port the system just assigned that
            // nothing listens on any more, so the connect is refused.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            List<string> errors = new List<string>();
            this.utils.OnError += (guid, text, message) => errors.Add(text);
            ISocket socket = this.Create<ISocket>(TPortKind.pkSocket);
            socket.Host = "127.0.0.1";
            socket.Port = port;

            socket.Open();

            Assert.False(socket.Connected());
            // With no reconnect attempts set, Open tries once and raises a single OnError whose
            // text is the operation name followed by host:port.
            Assert.Equal(new[] { "Open 127.0.0.1:" + port }, errors);
        }

        [Fact]
        public void CreateOfAnUnknownKindFails()
        {
            // A value outside the kinds Create handles must give false and set the out value to
            // null.
            Assert.False(this.utils.Create((TPortKind)7, out object value, 0));
            Assert.Null(value);
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            int calls = 0;
            this.utils.OnWrite += (query, bytes, code, result) => calls++;
            this.utils.OnInfo += (guid, message) => calls++;
            IComPort port = this.Create<IComPort>(TPortKind.pkComPort);

            ((IDisposable)this.utils).Dispose();
            // After Dispose, Open would raise OnInfo and Write would raise OnWrite; the counter
            // staying at zero shows every sink was unadvised.
            port.Open();
            ushort bytes = 0;
            ushort code = 0;
            port.Write(new byte[] { 1 }, ref bytes, ref code);

            Assert.Equal(0, calls);
        }
    }
}
