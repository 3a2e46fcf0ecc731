/*
 * Connects managed code to a native COM component. One pair of types relays a mouse-move event
 * from a COM connection point to managed delegates. Four COM-imported classes expose the
 * component's objects as managed classes, and the runtime forwards their extern methods to COM. A
 * caller gives the event provider an object that implements IConnectionPointContainer. The first
 * add_EventMouseMove looks up the connection point, and each add creates, advises and records a
 * sink helper that the source then calls. remove_EventMouseMove unadvises the matching sink, and
 * removing the last sink releases the connection point so a later add starts over; both accessors
 * lock on the provider instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenteLix
{
	/// <summary>
	/// Sink object handed to the COM source through Advise; each instance carries one managed
	/// delegate and the cookie that identifies its advise connection.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _ILMDocumentEvents_SinkHelper : _ILMDocumentEvents
	{
		/// <summary>
		/// Delegate run when the source raises EventMouseMove; null until the provider assigns it
		/// after Advise returns.
		/// </summary>
		public _ILMDocumentEvents_EventMouseMoveEventHandler m_EventMouseMoveDelegate;

		/// <summary>
		/// Cookie returned by IConnectionPoint.Advise; remove_EventMouseMove passes it to Unadvise
		/// to cut this sink's connection.
		/// </summary>
		public int m_dwCookie;

		public void EventMouseMove(out int x, out int y)
		{
			// Out parameters must be assigned on every path, so the source receives 0,0 when no
			// delegate is set; a delegate that is set can overwrite both values.
			x = y = 0;
			if (m_EventMouseMoveDelegate != null)
			{
				m_EventMouseMoveDelegate(out x, out y);
			}
		}

		internal _ILMDocumentEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_EventMouseMoveDelegate = null;
		}
	}

	internal sealed partial class _ILMDocumentEvents_EventProvider : _ILMDocumentEvents_Event, IDisposable
	{
		/// <summary>
		/// Source object supplied to the constructor; only Init queries it, asking for the
		/// connection point of the _ILMDocumentEvents interface.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Advised sink helpers in the order they were added; null before the first add and again
		/// after the last one is removed.
		/// </summary>
		private global::System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null until the first add and reset to null after the last sink is removed, which is how
		/// add_EventMouseMove knows to call Init again.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// The interface GUID of _ILMDocumentEvents is the IID requested from the container, so
			// the sink helper must implement that same interface.
			Guid riid = typeof(_ILMDocumentEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out m_ConnectionPoint);
			// Init runs only while the connection point is null, and in every state these methods
			// produce the list is then null too, so replacing it drops no advised sink.
			m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		public void add_EventMouseMove(_ILMDocumentEvents_EventMouseMoveEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				// Locks on the provider itself so add and remove see a consistent connection point
				// and list; lockTaken lets the finally block release only a lock that was actually
				// acquired.
				global::System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ILMDocumentEvents_SinkHelper sinkHelper = new _ILMDocumentEvents_SinkHelper();
				// Advise happens before the delegate is attached, so an event arriving in between
				// hits the sink's null check and gets 0,0; if Advise throws, the sink is never
				// added to the list.
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_EventMouseMoveDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
		}

		public void remove_EventMouseMove(_ILMDocumentEvents_EventMouseMoveEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers != null)
				{
					// count is read before any removal, so the test below counts the sink being
					// removed as well.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ILMDocumentEvents_SinkHelper sinkHelper = (_ILMDocumentEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Only the first sink whose delegate equals the handler by
							// Delegate.Equals is removed, so a handler added twice needs two
							// removes; a handler that matches nothing changes nothing.
							if (sinkHelper.m_EventMouseMoveDelegate != null && sinkHelper.m_EventMouseMoveDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Worked case: with three sinks, count is 3, so the loop stops and
								// two sinks stay advised; with one sink, count is 1, the list is
								// now empty, and the connection point is released and both fields
								// nulled so the next add calls Init.
								if (count > 1)
								{
									break;
								}
								global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
							// Walking past the last index without a match leaves the list and
							// connection point as they were.
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException if the object does not implement
		/// IConnectionPointContainer; no connection point is looked up until the first add.
		/// </summary>
		public _ILMDocumentEvents_EventProvider(object connectionPointContainer)
		{
			m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		/// <summary>
		/// Hands teardown to ReleaseConnectionPoint, then tells the garbage collector not to
		/// finalize this instance.
		/// </summary>
		public void Dispose()
		{
			ReleaseConnectionPoint();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// ComImport with this Guid binds the class to the COM class registered under that CLSID, so
	/// constructing it creates the COM object, and each extern InternalCall method is forwarded by
	/// the runtime to that object through the class's interfaces.
	/// </summary>
	[ComImport]
	[Guid("EAC98268-A066-4618-8C2F-AA64507BFAC4")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class CLMAppUtilClass : ILMAppUtil, CLMAppUtil
	{
		/// <summary>
		/// DispId values must match the dispatch IDs the COM interface defines; they are not
		/// consecutive in these classes, so they cannot be renumbered freely.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Dispose();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Init([In][MarshalAs(UnmanagedType.BStr)] string path);

		/// <summary>
		/// UnmanagedType.Struct passes the object as a VARIANT by reference, and BStr converts the
		/// managed string to a BSTR for the call.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ViewInBrowser([In][MarshalAs(UnmanagedType.Struct)] ref object vkernel, [In][MarshalAs(UnmanagedType.BStr)] string bstrBrowser);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetPageThumbnailFilename([In][MarshalAs(UnmanagedType.BStr)] string bstrfilein);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void ClearAllThumbnails([In][MarshalAs(UnmanagedType.BStr)] string bstrpath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void ValidQuicktimeAndOS();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateWebPage([In][MarshalAs(UnmanagedType.Struct)] ref object vkernel, [In][MarshalAs(UnmanagedType.BStr)] string bstrFilename);

		/// <summary>
		/// Window handles cross the boundary as 32-bit ints in this signature, not as IntPtr.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int FindMainInstance([In][MarshalAs(UnmanagedType.BStr)] string windowname, [In][MarshalAs(UnmanagedType.BStr)] string exename, [In] int callerhwnd);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void SendDocumentToInstance([In] int srchwnd, [In] int desthwnd, [In][MarshalAs(UnmanagedType.BStr)] string document);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void ViewPageInBrowser([In][MarshalAs(UnmanagedType.Struct)] ref object vkernel, [In][MarshalAs(UnmanagedType.BStr)] string bstrBrowser, [In][MarshalAs(UnmanagedType.BStr)] string bstrFileNameHTML);
	}


	/// <summary>
	/// Imports a second COM class on the same pattern; each method is an extern COM call whose
	/// behaviour lives in the native component.
	/// </summary>
	[ComImport]
	[Guid("3EFDA0F7-1FD6-42C1-A814-F012658773AD")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CLMLicenceClass : ILMLicence, CLMLicence
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Dispose();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLicenceeName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLicenceeCompany();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetSerialNumber();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern int GetDaysLeft();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetCode();

		/// <summary>
		/// The int results of SetCode and IsValid are returned straight from the COM method; this
		/// wrapper gives them no meaning of its own.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int SetCode([In][MarshalAs(UnmanagedType.BStr)] string sig);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern int IsValid([In] int allowReset);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetBatchMin();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern int GetBatchMax();

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetBatchNumber();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void SaveLastID();

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetActivationKey();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void Init([In][MarshalAs(UnmanagedType.BStr)] string licfilename);
	}


	/// <summary>
	/// Imports a third COM class; out parameters such as those of GetApplicationBound and
	/// GetBrowser are filled in by the COM call.
	/// </summary>
	[ComImport]
	[Guid("8DE46684-3AB8-4B1C-A386-0EAEC6EBA481")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class CLMPreferenceClass : ILMPreference, CLMPreference
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Dispose();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save();

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetKenelPreference([In][MarshalAs(UnmanagedType.Struct)] ref object var);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNbHistoryFiles();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern int GetHistoryLimit();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetHistoryFile([In] int idx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetHistoryFileTruncate([In] int idx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern void SetHistoryFile([In][MarshalAs(UnmanagedType.BStr)] string bstrFilename);

		/// <summary>
		/// The wrapped object comes back only as an int through the out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void GetObjectWrapped(out int @object);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern void GetApplicationBound(out int max, out int left, out int top, out int width, out int height, out double percentelem);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		public virtual extern void SetApplicationBound([In] int max, [In] int left, [In] int top, [In] int width, [In] int height, [In] double percentelem);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetBrowserCount();

		/// <summary>
		/// browserName and browserPath arrive as BSTRs and are converted to managed strings on
		/// return.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		public virtual extern void GetBrowser([In] int index, [MarshalAs(UnmanagedType.BStr)] out string browserName, [MarshalAs(UnmanagedType.BStr)] out string browserPath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		public virtual extern void ClearBrowsers();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		public virtual extern void AddBrowser([In][MarshalAs(UnmanagedType.BStr)] string browserName, [In][MarshalAs(UnmanagedType.BStr)] string browserPath);

		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveBrowsers();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern void RemoveHistoryFile([In][MarshalAs(UnmanagedType.BStr)] string bstrFilename);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetSetting([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.BStr)] string defValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		public virtual extern void SaveSetting([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.BStr)] string value);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteInstallerName();
	}


	/// <summary>
	/// Imports the last COM class; SetKernel takes a VARIANT by reference and GetKernel returns one
	/// through an out object.
	/// </summary>
	[ComImport]
	[Guid("42D9B66D-EBD5-4E28-8C88-38581FAB53FE")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CLMProjectClass : ILMProject, CLMProject
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Dispose();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void LoadFile([In][MarshalAs(UnmanagedType.BStr)] string Filename);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetKernel([In][MarshalAs(UnmanagedType.Struct)] ref object vkernel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void GetKernel([MarshalAs(UnmanagedType.Struct)] out object variant);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void Save();

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetObjectWrapped(out int @object);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void PushUndo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetHn([In] int idx);

		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetHn([In] int idx, [In][MarshalAs(UnmanagedType.BStr)] string bstr);
	}
}
