// Stand-in for the Windows COM component that Interop.ChannelUtils wraps, for machines without COM.
namespace ChannelUtils.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The component: it creates the channels and is its own connection point for
    /// ICoChannelUtilsEvents. Its events go through the provider that ComEventInterface names, as
    /// the runtime binds them for the real component.
    /// </summary>
    public sealed class ChannelUtilsServer : CoChannelUtils, IConnectionPointContainer, IConnectionPoint, IDisposable
    {
        private readonly ICoChannelUtilsEvents_Event provider;
        private readonly Dictionary<int, ICoChannelUtilsEvents> sinks = new Dictionary<int, ICoChannelUtilsEvents>();
        private int lastCookie;

        public ChannelUtilsServer()
        {
            ComEventInterfaceAttribute events = typeof(ICoChannelUtilsEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
            this.provider = (ICoChannelUtilsEvents_Event)Activator.CreateInstance(events.EventProvider, this);
        }

        public bool Create(TPortKind AKind, out object AValue, uint AClose)
        {
            switch (AKind)
            {
                case TPortKind.pkSocket:
                    AValue = new SocketChannel(this);
                    return true;
                case TPortKind.pkComPort:
                    AValue = new ComPortChannel(this);
                    return true;
                default:
                    AValue = null;
                    return false;
            }
        }

        public event ICoChannelUtilsEvents_OnExchangeEventHandler OnExchange
        {
            add { this.provider.OnExchange += value; }
            remove { this.provider.OnExchange -= value; }
        }

        public event ICoChannelUtilsEvents_OnWriteEventHandler OnWrite
        {
            add { this.provider.OnWrite += value; }
            remove { this.provider.OnWrite -= value; }
        }

        public event ICoChannelUtilsEvents_OnReadEventHandler OnRead
        {
            add { this.provider.OnRead += value; }
            remove { this.provider.OnRead -= value; }
        }

        public event ICoChannelUtilsEvents_OnErrorEventHandler OnError
        {
            add { this.provider.OnError += value; }
            remove { this.provider.OnError -= value; }
        }

        public event ICoChannelUtilsEvents_OnInfoEventHandler OnInfo
        {
            add { this.provider.OnInfo += value; }
            remove { this.provider.OnInfo -= value; }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // An IID it does not serve gives a null connection point here, whereas a COM
            // component's FindConnectionPoint fails with CONNECT_E_NOCONNECTION, which .NET raises
            // as a COMException.
            ppCP = riid == typeof(ICoChannelUtilsEvents).GUID ? this : null;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (this.sinks)
            {
                pdwCookie = ++this.lastCookie;
                this.sinks.Add(pdwCookie, (ICoChannelUtilsEvents)pUnkSink);
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (this.sinks)
            {
                this.sinks.Remove(dwCookie);
            }
        }

        /// <summary>
        /// Raises an event on every sink advised now.
        /// </summary>
        internal void Raise(Action<ICoChannelUtilsEvents> call)
        {
            ICoChannelUtilsEvents[] advised;
            lock (this.sinks)
            {
                advised = this.sinks.Values.ToArray();
            }
            foreach (ICoChannelUtilsEvents sink in advised)
            {
                call(sink);
            }
        }

        /// <summary>
        /// Releasing the component disposes its event provider, which unadvises the sinks left.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)this.provider).Dispose();
        }

        /// <summary>
        /// Throws here, whereas a COM connection point container returns an enumerator of its
        /// connection points.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws here, whereas a COM connection point returns the IID of its outgoing interface.
        /// </summary>
        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
