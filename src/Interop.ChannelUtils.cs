/*
 * Declares the COM interop surface for a channel component: a creatable coclass whose Create call
 * returns an object through an IUnknown out parameter, the dispatch event interface it raises,
 * matching delegates, and dual interfaces for a serial-style port and its reconnect settings. .NET
 * event subscriptions reach COM through the event provider. The first add on the provider looks up
 * the connection point on the COM object. Each add then advises a fresh sink helper holding one
 * delegate. When the COM object raises an event through IDispatch, the helper forwards it to that
 * delegate. Removing the last helper unadvises it and releases the connection point, so a later
 * add looks it up again.
 */
namespace ChannelUtils
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Hidden from type libraries, and with no class interface, so COM sees this object only
    /// through ICoChannelUtilsEvents, which is how the source calls back into it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class ICoChannelUtilsEvents_SinkHelper : ICoChannelUtilsEvents
    {
        /// <summary>
        /// The provider creates one helper per subscription and sets exactly one of these five
        /// fields, so on any helper the other four stay null and their events are ignored.
        /// </summary>
        public ICoChannelUtilsEvents_OnExchangeEventHandler m_OnExchangeDelegate;
        public ICoChannelUtilsEvents_OnWriteEventHandler m_OnWriteDelegate;
        public ICoChannelUtilsEvents_OnReadEventHandler m_OnReadDelegate;
        public ICoChannelUtilsEvents_OnErrorEventHandler m_OnErrorDelegate;
        public ICoChannelUtilsEvents_OnInfoEventHandler m_OnInfoDelegate;
        /// <summary>
        /// Connection-point cookie returned by Advise; remove_ methods pass it to Unadvise to
        /// detach this particular helper.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Reached when the source invokes DispId 0xc9 (201) on this sink; the null check drops the
        /// call for helpers subscribed to a different event.
        /// </summary>
        public void OnExchange(Array AQuery, Array AReturn, TResultExec AResult)
        {
            if (this.m_OnExchangeDelegate != null)
            {
                this.m_OnExchangeDelegate(AQuery, AReturn, AResult);
            }
        }

        /// <summary>
        /// Forwards DispId 0xca (202); ABytesTrans and AErrorCode are passed through unchanged.
        /// </summary>
        public void OnWrite(Array AQuery, ushort ABytesTrans, ushort AErrorCode, TResultExec AResult)
        {
            if (this.m_OnWriteDelegate != null)
            {
                this.m_OnWriteDelegate(AQuery, ABytesTrans, AErrorCode, AResult);
            }
        }

        public void OnRead(Array AReturn, ushort ABytesTrans, ushort AErrorCode, TResultExec AResult)
        {
            if (this.m_OnReadDelegate != null)
            {
                this.m_OnReadDelegate(AReturn, ABytesTrans, AErrorCode, AResult);
            }
        }

        /// <summary>
        /// AGUID arrives as a VARIANT (marshalled as Struct), so it is typed object rather than
        /// Guid.
        /// </summary>
        public void OnError(object AGUID, string AText, string AMessage)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(AGUID, AText, AMessage);
            }
        }

        public void OnInfo(object AGUID, string AMessage)
        {
            if (this.m_OnInfoDelegate != null)
            {
                this.m_OnInfoDelegate(AGUID, AMessage);
            }
        }

        /// <summary>
        /// Internal so only code in this assembly, such as the provider, creates helpers; the
        /// assignments match the default field values.
        /// </summary>
        internal ICoChannelUtilsEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnExchangeDelegate = null;
            this.m_OnWriteDelegate = null;
            this.m_OnReadDelegate = null;
            this.m_OnErrorDelegate = null;
            this.m_OnInfoDelegate = null;
        }
    }
    internal sealed partial class ICoChannelUtilsEvents_EventProvider : ICoChannelUtilsEvents_Event, IDisposable
    {
        /// <summary>
        /// One helper per active subscription across all five events; null until Init runs and set
        /// back to null when the last helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null both before the first subscription and after the last removal; add_ methods use
        /// null as the signal to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Set once by the constructor from the COM object and never replaced, so Init can look up
        /// the connection point again after a release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Runs only under the provider lock, when no connection point is held; it replaces the
        /// helper list with an empty one, so it must not run while helpers are still advised.
        /// </summary>
        private void Init()
        {
            // Builds the event interface identifier from a fixed byte table; the connection point
            // is found by this value, so it must match the source interface.
            Guid guid = new Guid(new byte[] { 
                0xfd, 0xfb, 0x94, 0x1f, 0xef, 10, 0x39, 0x4c, 0xab, 0xcc, 0xb1, 0xf1, 0xc4, 0x1c, 0xb3, 0xe0
             });
            // If the lookup fails, this throws before the list is created, and the add that
            // triggered it registers nothing.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Handles += on OnExchange: creates a new helper, advises it, then gives it the handler
        /// and records it.
        /// </summary>
        public void add_OnExchange(ICoChannelUtilsEvents_OnExchangeEventHandler handler)
        {
            // Locks on the provider itself, so all add_ and remove_ calls for the five events run
            // one at a time over the shared list and connection point.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                ICoChannelUtilsEvents_SinkHelper helper = new ICoChannelUtilsEvents_SinkHelper();
                // The helper is advised while its delegate is still null, so an event that arrives
                // before the next line runs is dropped by the helper's null check. If Advise
                // throws, the helper is never added to the list.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // Combining with a null delegate gives back the handler itself, so each helper
                // holds exactly one handler.
                helper.m_OnExchangeDelegate = (ICoChannelUtilsEvents_OnExchangeEventHandler)System.Delegate.Combine(helper.m_OnExchangeDelegate, handler);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Handles -= on OnExchange by finding the first helper whose OnExchange delegate equals
        /// the handler. If nothing matches, or no helpers exist, it does nothing.
        /// </summary>
        public void remove_OnExchange(ICoChannelUtilsEvents_OnExchangeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before removal; the loop exits with break right after
                    // RemoveAt, so the stale bound is never used to index the shrunken list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int n = 0; n < count; n++)
                    {
                        ICoChannelUtilsEvents_SinkHelper helper = (ICoChannelUtilsEvents_SinkHelper)this.m_aEventSinkHelpers[n];
                        // Delegate equality compares target and method. Since only the OnExchange
                        // field is tested, a helper made for another event never matches here,
                        // even when it holds the same handler.
                        if ((helper.m_OnExchangeDelegate != null) && helper.m_OnExchangeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(n);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal. Example: with three helpers, count
                            // is 3 and two remain, so the connection point stays; with one helper,
                            // count is 1, the list is now empty, and both fields are cleared.
                            if (count <= 1)
                            {
                                // Releases the runtime's reference to the connection point. The
                                // next add finds m_ConnectionPoint null and calls Init again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match: a handler added twice owns two helpers,
                            // so it takes two removals to detach it fully.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add pattern for OnWrite. Adding the same handler twice advises two helpers, so each
        /// write event then calls it twice.
        /// </summary>
        public void add_OnWrite(ICoChannelUtilsEvents_OnWriteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                ICoChannelUtilsEvents_SinkHelper helper = new ICoChannelUtilsEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnWriteDelegate = (ICoChannelUtilsEvents_OnWriteEventHandler)System.Delegate.Combine(helper.m_OnWriteDelegate, handler);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one OnWrite subscription; helpers for the other four events are skipped because
        /// their OnWrite field is null.
        /// </summary>
        public void remove_OnWrite(ICoChannelUtilsEvents_OnWriteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int n = 0; n < count; n++)
                    {
                        ICoChannelUtilsEvents_SinkHelper helper = (ICoChannelUtilsEvents_SinkHelper)this.m_aEventSinkHelpers[n];
                        if ((helper.m_OnWriteDelegate != null) && helper.m_OnWriteDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(n);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add pattern for OnRead; each call costs one Advise on the connection point.
        /// </summary>
        public void add_OnRead(ICoChannelUtilsEvents_OnReadEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                ICoChannelUtilsEvents_SinkHelper helper = new ICoChannelUtilsEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnReadDelegate = (ICoChannelUtilsEvents_OnReadEventHandler)System.Delegate.Combine(helper.m_OnReadDelegate, handler);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one OnRead subscription; once the final helper of any event type goes, the
        /// shared connection point is released.
        /// </summary>
        public void remove_OnRead(ICoChannelUtilsEvents_OnReadEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int n = 0; n < count; n++)
                    {
                        ICoChannelUtilsEvents_SinkHelper helper = (ICoChannelUtilsEvents_SinkHelper)this.m_aEventSinkHelpers[n];
                        if ((helper.m_OnReadDelegate != null) && helper.m_OnReadDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(n);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add pattern for OnError. The shared list holds helpers for all events, so it does
        /// not create a second connection point if one already exists.
        /// </summary>
        public void add_OnError(ICoChannelUtilsEvents_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                ICoChannelUtilsEvents_SinkHelper helper = new ICoChannelUtilsEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnErrorDelegate = (ICoChannelUtilsEvents_OnErrorEventHandler)System.Delegate.Combine(helper.m_OnErrorDelegate, handler);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one OnError subscription by unadvising its cookie and dropping it from the list.
        /// </summary>
        public void remove_OnError(ICoChannelUtilsEvents_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int n = 0; n < count; n++)
                    {
                        ICoChannelUtilsEvents_SinkHelper helper = (ICoChannelUtilsEvents_SinkHelper)this.m_aEventSinkHelpers[n];
                        if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(n);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add pattern for OnInfo.
        /// </summary>
        public void add_OnInfo(ICoChannelUtilsEvents_OnInfoEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                ICoChannelUtilsEvents_SinkHelper helper = new ICoChannelUtilsEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnInfoDelegate = (ICoChannelUtilsEvents_OnInfoEventHandler)System.Delegate.Combine(helper.m_OnInfoDelegate, handler);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one OnInfo subscription; the release check counts helpers of every event type,
        /// not only OnInfo ones.
        /// </summary>
        public void remove_OnInfo(ICoChannelUtilsEvents_OnInfoEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int n = 0; n < count; n++)
                    {
                        ICoChannelUtilsEvents_SinkHelper helper = (ICoChannelUtilsEvents_SinkHelper)this.m_aEventSinkHelpers[n];
                        if ((helper.m_OnInfoDelegate != null) && helper.m_OnInfoDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(n);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object is not a connection-point container;
        /// the lookup itself waits until the first add.
        /// </summary>
        public ICoChannelUtilsEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Calls this.Finalize() directly, then suppresses finalization so the garbage collector
        /// does not call the finalizer a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// ComImport with this Guid makes new create the COM object by that class identifier.
    /// ComSourceInterfaces names the outgoing event interface as a list ending in two null
    /// characters.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ChannelUtils.ICoChannelUtilsEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("74C42692-DB68-4FB8-953A-5B278CD55419"), ComImport]
    public class CoChannelUtilsClass : ICoChannelUtils, CoChannelUtils, ICoChannelUtilsEvents_Event
    {
        /// <summary>
        /// Runtime-implemented call on the COM object; AValue comes back as a raw IUnknown
        /// reference typed as object, and the caller must cast it to the interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        public virtual extern bool Create([In] TPortKind AKind, [MarshalAs(UnmanagedType.IUnknown)] out object AValue, [In] uint AClose);

        /// <summary>
        /// Extern events on an imported class are bound by the runtime to the provider's add_ and
        /// remove_ methods through the event interface attributes.
        /// </summary>
        public virtual extern event ICoChannelUtilsEvents_OnExchangeEventHandler OnExchange;
        public virtual extern event ICoChannelUtilsEvents_OnWriteEventHandler OnWrite;
        public virtual extern event ICoChannelUtilsEvents_OnReadEventHandler OnRead;
        public virtual extern event ICoChannelUtilsEvents_OnErrorEventHandler OnError;
        public virtual extern event ICoChannelUtilsEvents_OnInfoEventHandler OnInfo;
    }

    /// <summary>
    /// Coclass interface: callers write new CoChannelUtils(), which creates CoChannelUtilsClass.
    /// </summary>
    [ComImport, Guid("D3B687E1-48C5-4DA2-88E8-781F5B34935B"), CoClass(typeof(CoChannelUtilsClass))]
    public interface CoChannelUtils : ICoChannelUtils, ICoChannelUtilsEvents_Event
    {
    }

    /// <summary>
    /// Dual interface, so calls go through the vtable: member declaration order must stay as it is,
    /// or calls reach the wrong slots.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D3B687E1-48C5-4DA2-88E8-781F5B34935B")]
    public interface ICoChannelUtils
    {
        /// <summary>
        /// DispId 0xc9 (201) matches the class's Create, so late-bound and vtable callers reach the
        /// same method.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        bool Create([In] TPortKind AKind, [MarshalAs(UnmanagedType.IUnknown)] out object AValue, [In] uint AClose);
    }

    /// <summary>
    /// The coclass's events. Whatever binds them finds their provider through ComEventInterface.
    /// </summary>
    [ComEventInterface(typeof(ICoChannelUtilsEvents), typeof(ICoChannelUtilsEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface ICoChannelUtilsEvents_Event
    {
        /// <summary>
        /// Each += on these events advises its own sink helper with the COM source, so every
        /// subscription is one connection on the COM side.
        /// </summary>
        event ICoChannelUtilsEvents_OnExchangeEventHandler OnExchange;
        event ICoChannelUtilsEvents_OnWriteEventHandler OnWrite;
        event ICoChannelUtilsEvents_OnReadEventHandler OnRead;
        event ICoChannelUtilsEvents_OnErrorEventHandler OnError;
        event ICoChannelUtilsEvents_OnInfoEventHandler OnInfo;
    }

    /// <summary>
    /// Dispatch-only interface: the source calls the sink through IDispatch by these DispIds, 0xc9
    /// to 0xcd (201 to 205), so the ids matter and the declaration order does not.
    /// </summary>
    [ComImport, Guid("1F94FBFD-0AEF-4C39-ABCC-B1F1C41CB3E0"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICoChannelUtilsEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        void OnExchange([In] Array AQuery, [In] Array AReturn, [In] TResultExec AResult);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
        void OnWrite([In] Array AQuery, [In] ushort ABytesTrans, [In] ushort AErrorCode, [In] TResultExec AResult);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
        void OnRead([In] Array AReturn, [In] ushort ABytesTrans, [In] ushort AErrorCode, [In] TResultExec AResult);
        /// <summary>
        /// AGUID is a VARIANT and both strings are BSTRs; the helper and delegate signatures repeat
        /// this marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)]
        void OnError([In, MarshalAs(UnmanagedType.Struct)] object AGUID, [In, MarshalAs(UnmanagedType.BStr)] string AText, [In, MarshalAs(UnmanagedType.BStr)] string AMessage);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
        void OnInfo([In, MarshalAs(UnmanagedType.Struct)] object AGUID, [In, MarshalAs(UnmanagedType.BStr)] string AMessage);
    }

    /// <summary>
    /// Not visible to COM; parameters and marshalling mirror ICoChannelUtilsEvents.OnError so the
    /// helper can pass its arguments straight through.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICoChannelUtilsEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Struct)] object AGUID, [In, MarshalAs(UnmanagedType.BStr)] string AText, [In, MarshalAs(UnmanagedType.BStr)] string AMessage);

    /// <summary>
    /// Mirrors OnExchange: the query and reply arrays together with the call result.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICoChannelUtilsEvents_OnExchangeEventHandler([In] Array AQuery, [In] Array AReturn, [In] TResultExec AResult);

    [ComVisible(false)]
    public delegate void ICoChannelUtilsEvents_OnInfoEventHandler([In, MarshalAs(UnmanagedType.Struct)] object AGUID, [In, MarshalAs(UnmanagedType.BStr)] string AMessage);

    /// <summary>
    /// Mirrors OnRead: the received array plus the byte count and error code reported for the read.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICoChannelUtilsEvents_OnReadEventHandler([In] Array AReturn, [In] ushort ABytesTrans, [In] ushort AErrorCode, [In] TResultExec AResult);

    /// <summary>
    /// Mirrors OnWrite: the sent array plus the byte count and error code reported for the write.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICoChannelUtilsEvents_OnWriteEventHandler([In] Array AQuery, [In] ushort ABytesTrans, [In] ushort AErrorCode, [In] TResultExec AResult);

    /// <summary>
    /// Dual interface, so the declaration order of members and accessors sets the vtable slots;
    /// reordering them breaks calls even though the DispIds are unchanged.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("EF7B9287-2F23-4A8C-8876-36FF41A2B00C")]
    public interface IComPort
    {
        /// <summary>
        /// Each property's get and set share one DispId, as dispatch property get and put on the
        /// same member.
        /// </summary>
        [DispId(0xc9)]
        ushort Number
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
            [param: In]
            set;
        }
        [DispId(0xca)]
        ushort BaudRate
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
            [param: In]
            set;
        }
        [DispId(0xcb)]
        TByteSize ByteSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
            [param: In]
            set;
        }
        [DispId(0xcc)]
        TParity Parity
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)]
            [param: In]
            set;
        }
        [DispId(0xcd)]
        TStopBits StopBits
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
            [param: In]
            set;
        }
        [DispId(0xce)]
        ushort BufSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
            [param: In]
            set;
        }
        /// <summary>
        /// Get-only: the reconnect settings object comes from the port and is configured through
        /// its own properties.
        /// </summary>
        [DispId(0xdb)]
        IReconnect Reconnect
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdb)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Get-only, with DispId 0xda declared ahead of the 0xcf to 0xd3 timeout properties; the
        /// vtable follows this declaration order, not the numeric DispId order.
        /// </summary>
        [DispId(0xda)]
        ISession Session
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xda)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The four timeout properties are each ushort, which limits values to 0 to 65535.
        /// </summary>
        [DispId(0xcf)]
        ushort ReadIntervalTimeout
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)]
            [param: In]
            set;
        }
        [DispId(0xd0)]
        ushort ReadTotalTimeoutConstant
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
            [param: In]
            set;
        }
        [DispId(0xd1)]
        ushort ReadTotalTimeoutMultiplier
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
            [param: In]
            set;
        }
        [DispId(0xd2)]
        ushort WriteTotalTimeoutConstant
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd2)]
            [param: In]
            set;
        }
        [DispId(0xd3)]
        ushort WriteTotalTimeoutMultiplier
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
            [param: In]
            set;
        }
        /// <summary>
        /// Open and Close take no arguments; the port is configured through the properties above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
        void Open();
        [DispId(0xd5), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        /// <summary>
        /// A method rather than a property, so callers write Connected().
        /// </summary>
        [DispId(0xd9), MethodImpl(MethodImplOptions.InternalCall)]
        bool Connected();
        /// <summary>
        /// Sends AQuery and receives the reply in AReturn within one call; the result is also
        /// returned as a TResultExec value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)]
        TResultExec Exchange([In] Array AQuery, out Array AReturn);
        /// <summary>
        /// ABytesTrans and AErrorCode are passed by reference in both directions, so the caller's
        /// values go in and the component's values come back in the same variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
        TResultExec Read(out Array AReturn, [In, Out] ref ushort ABytesTrans, [In, Out] ref ushort AErrorCode);
        /// <summary>
        /// Same in-out pattern as Read for ABytesTrans and AErrorCode, with the data going out in
        /// AQuery.
        /// </summary>
        [DispId(0xd8), MethodImpl(MethodImplOptions.InternalCall)]
        TResultExec Write([In] Array AQuery, [In, Out] ref ushort ABytesTrans, [In, Out] ref ushort AErrorCode);
    }

    /// <summary>
    /// Dual interface with two read-write settings, reached through IComPort.Reconnect; declaration
    /// order again fixes the vtable slots.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("DCBA7ACB-CA98-47CF-9620-47E66FBF6F53"), ComImport]
    public interface IReconnect
    {
        /// <summary>
        /// Declared as ulong, a 64-bit unsigned value, on both this and Interval.
        /// </summary>
        [DispId(0xc9)]
        ulong Attempts
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
            [param: In]
            set;
        }
        [DispId(0xca)]
        ulong Interval
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
            [param: In]
            set;
        }
    }
}
