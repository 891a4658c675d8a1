namespace ChannelUtils
{
    using System;
    using System.Runtime.InteropServices;
    /// <summary>
    /// The half of the event provider that binds the public add_/remove_ methods to the events of
    /// ICoChannelUtilsEvents_Event, and the Finalize that Dispose calls.
    /// </summary>
    internal sealed partial class ICoChannelUtilsEvents_EventProvider
    {
        event ICoChannelUtilsEvents_OnExchangeEventHandler ICoChannelUtilsEvents_Event.OnExchange
        {
            add { this.add_OnExchange(value); }
            remove { this.remove_OnExchange(value); }
        }

        event ICoChannelUtilsEvents_OnWriteEventHandler ICoChannelUtilsEvents_Event.OnWrite
        {
            add { this.add_OnWrite(value); }
            remove { this.remove_OnWrite(value); }
        }

        event ICoChannelUtilsEvents_OnReadEventHandler ICoChannelUtilsEvents_Event.OnRead
        {
            add { this.add_OnRead(value); }
            remove { this.remove_OnRead(value); }
        }

        event ICoChannelUtilsEvents_OnErrorEventHandler ICoChannelUtilsEvents_Event.OnError
        {
            add { this.add_OnError(value); }
            remove { this.remove_OnError(value); }
        }

        event ICoChannelUtilsEvents_OnInfoEventHandler ICoChannelUtilsEvents_Event.OnInfo
        {
            add { this.add_OnInfo(value); }
            remove { this.remove_OnInfo(value); }
        }

        /// <summary>
        /// Unadvises every sink still in the list and releases the connection point. A failed
        /// Unadvise does not leave this method; only a COM object is released.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    try
                    {
                        foreach (ICoChannelUtilsEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    if (Marshal.IsComObject(this.m_ConnectionPoint))
                    {
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
