/*
 * Runs the channel library end to end against a local echo listener. It hooks console printers
 * onto the component's five events, creates a socket channel and a COM-port channel, and sends
 * each command-line argument through both with Exchange. It then does one Write and one Read on
 * the socket and prints each channel's session figures. The channels are opened before any
 * exchange, and both are closed before the echo device is disposed.
 */
namespace ChannelUtils.Example
{
    using System;
    using System.Text;
    using ChannelUtils.Stubs;

    /// <summary>
    /// Exchanges each argument over a socket channel to an echo device and over a COM-port
    /// channel, does one Write and one Read, and prints what the events bring.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            CoChannelUtils utils = new ChannelUtilsServer();
            utils.OnExchange += (query, reply, result) => Console.WriteLine("OnExchange: {0} -> {1}, {2}", Text(query), Text(reply), result);
            utils.OnWrite += (query, bytes, code, result) => Console.WriteLine("OnWrite: {0}, {1} bytes, code {2}, {3}", Text(query), bytes, code, result);
            utils.OnRead += (reply, bytes, code, result) => Console.WriteLine("OnRead: {0}, {1} bytes, code {2}, {3}", Text(reply), bytes, code, result);
            utils.OnError += (guid, text, message) => Console.WriteLine("OnError: {0} {1}: {2}", guid, text, message);
            utils.OnInfo += (guid, message) => Console.WriteLine("OnInfo: {0} {1}", guid, message);

            using (EchoDevice device = new EchoDevice())
            {
                // Create hands the channel back as a plain object through the out parameter, so it
                // has to be cast to the interface for that kind; its bool result is ignored here.
                utils.Create(TPortKind.pkSocket, out object value, 0);
                ISocket socket = (ISocket)value;
                socket.Host = "127.0.0.1";
                socket.Port = device.Port;
                socket.TotalTime = 1000;
                socket.Open();
                utils.Create(TPortKind.pkComPort, out value, 0);
                IComPort port = (IComPort)value;
                port.Open();

                foreach (string text in args)
                {
                    byte[] query = Encoding.UTF8.GetBytes(text);
                    TResultExec result = socket.Exchange(query, out Array reply);
                    Console.WriteLine("socket: {0} -> {1}, {2}", text, result, Text(reply));
                    result = port.Exchange(query, out reply);
                    Console.WriteLine("COM port: {0} -> {1}, {2}", text, result, Text(reply));
                }

                // Write and Read report the byte count and error code through these ref variables,
                // so they must be initialised first; Read then reuses the values Write left.
                ushort bytes = 0;
                ushort code = 0;
                socket.Write(Encoding.UTF8.GetBytes("ping"), ref bytes, ref code);
                // The returned array is discarded, so the reply to ping shows only through the
                // OnRead handler.
                socket.Read(out _, ref bytes, ref code);

                foreach (ISession session in new[] { socket.Session, port.Session })
                {
                    Console.WriteLine("session: start {0:O}, {1} ms, {2} success, {3} fail", session.StartDT, session.Duration, session.Success, session.Fail);
                }
                socket.Close();
                port.Close();
            }
            ((IDisposable)utils).Dispose();
        }

        private static string Text(Array bytes)
        {
            // Every Array the channels return is taken to be a byte array; any other element type
            // would make this cast throw.
            return Encoding.UTF8.GetString((byte[])bytes);
        }
    }
}
