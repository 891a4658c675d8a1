/*
 * Declares the managed view of a COM channel component: enums that carry port kind, call result,
 * parity, stop bits and data size across the interop boundary, and two dual COM interfaces that
 * the runtime binds to by GUID. ISocket holds connection settings, Open, Close and Connected, and
 * the data calls Exchange, Read and Write, which each return a TResultExec. Its Session property
 * returns an ISession with read-only timing and counter values. Since both interfaces are
 * ComImport, each member call is forwarded to the COM object, so member order, DispIds and
 * marshaling attributes must match that object's type library.
 */
namespace ChannelUtils
{
	using System ;

	#region Interop Types

	/// <summary>
	/// Members take implicit values from 0 (pkComPort is 0, pkSocket is 1), and COM passes enums as
	/// integers, so inserting or reordering members changes which value the COM side receives.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("B52FD6A2-CD5A-4552-AE66-6AE4733D2BC1")]
	public enum TPortKind
	{
		pkComPort,
		pkSocket,
	} ;

	/// <summary>
	/// Returned by Exchange, Read and Write; exGood is 0, exError is 1 and exClose is 2, so these
	/// positions must stay fixed to match the COM side's numbering.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("A18AA8CA-16F4-4452-852C-3939FC9C5C1D")]
	public enum TResultExec
	{
		exGood,
		exError,
		exClose,
	} ;

	/// <summary>
	/// Values run from 0 for ptNONE to 4 for ptSPASE by declaration order; reordering them changes
	/// the integers exchanged with COM.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("A428A23D-5D8E-4CDD-9CC6-564C934F215D")]
	public enum TParity
	{
		ptNONE,
		ptODD,
		ptEVEN,
		ptMARK,
		ptSPASE,
	} ;

	[System.Runtime.InteropServices.GuidAttribute("1C288D48-C454-4029-8B20-B559D542A628")]
	public enum TStopBits
	{
		sbONE,
		sbONE5,
		sbTWO,
	} ;

	/// <summary>
	/// Explicit values make each member equal to its number of data bits, so bs8 passes 8, not its
	/// position 3.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("EFB0A086-8E16-41A9-9BD4-CF503F0234CF")]
	public enum TByteSize
	{
		bs5 = 5,
		bs6 = 6,
		bs7 = 7,
		bs8 = 8,
	} ;

	/// <summary>
	/// Every member is a getter with no setter, so callers can read these values through the
	/// interface but cannot assign them.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.GuidAttribute("C5C46EE4-B117-44B4-A9B5-CB705C9FAC46")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	public interface ISession
	{
		[System.Runtime.InteropServices.DispIdAttribute(201)]
				System.DateTime StartDT
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(201)] get ; }

		[System.Runtime.InteropServices.DispIdAttribute(202)]
				System.DateTime FinishDT
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(202)] get ; }

		[System.Runtime.InteropServices.DispIdAttribute(203)]
				ulong Duration
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(203)] get ; }

		[System.Runtime.InteropServices.DispIdAttribute(204)]
				ulong Success
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(204)] get ; }

		[System.Runtime.InteropServices.DispIdAttribute(205)]
				ulong Fail
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(205)] get ; }

	}

	/// <summary>
	/// For a ComImport dual interface, calls from .NET go through vtable slots taken from
	/// declaration order, so members must stay in this order even where DispIds are not ascending.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.GuidAttribute("788F821C-DC1E-4EDD-8FE6-B943A94131EA")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	public interface ISocket
	{
		/// <summary>
		/// Both accessors marshal the value as a BSTR, so the managed string is converted on each
		/// get and set.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(201)]
				string Host
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(201)]
				[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
				get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(201)]
				[param : System.Runtime.InteropServices.In,  System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
				set ; }

		[System.Runtime.InteropServices.DispIdAttribute(202)]
				int Port
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(202)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(202)] [param : System.Runtime.InteropServices.In] set ; }

		[System.Runtime.InteropServices.DispIdAttribute(203)]
				ushort TotalTime
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(203)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(203)] [param : System.Runtime.InteropServices.In] set ; }

		[System.Runtime.InteropServices.DispIdAttribute(204)]
				long ReactivateTime
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(204)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(204)] [param : System.Runtime.InteropServices.In] set ; }

		/// <summary>
		/// Declared before Session even though its DispId is higher; swapping the two would shift
		/// the vtable slots and call the wrong COM method.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(206)]
				IReconnect Reconnect
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(206)] [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get ; }

		[System.Runtime.InteropServices.DispIdAttribute(205)]
				ISession Session
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(205)] [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get ; }

		/// <summary>
		/// Open and Close take no arguments and return nothing, so failures can only surface as COM
		/// exceptions raised by the interop layer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(212)] void Open() ;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(213)] void Close() ;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(217)] bool Connected() ;

		/// <summary>
		/// System.Array parameters are marshaled as SAFEARRAYs: AQuery only goes in, and AReturn is
		/// filled by the COM object and comes back as a new managed array.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(214)] TResultExec Exchange([System.Runtime.InteropServices.In] System.Array AQuery, out System.Array AReturn) ;

		/// <summary>
		/// ABytesTrans and AErrorCode are in/out, so the caller's values are sent and then
		/// overwritten with the callee's; as ushort they hold 0 to 65535.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(215)] TResultExec Read(out System.Array AReturn, [System.Runtime.InteropServices.In,  System.Runtime.InteropServices.Out] ref ushort ABytesTrans, [System.Runtime.InteropServices.In,  System.Runtime.InteropServices.Out] ref ushort AErrorCode) ;

		/// <summary>
		/// Uses the same in/out counter and error-code pair as Read, while AQuery is only passed
		/// in.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(216)] TResultExec Write([System.Runtime.InteropServices.In] System.Array AQuery, [System.Runtime.InteropServices.In,  System.Runtime.InteropServices.Out] ref ushort ABytesTrans, [System.Runtime.InteropServices.In,  System.Runtime.InteropServices.Out] ref ushort AErrorCode) ;

	}

	#endregion
}
