/*
 * Declares the managed bindings that let .NET code call a native COM component. It has four dual
 * interfaces, for app utilities, licence data, preferences and projects, and four coclass
 * interfaces that make those objects creatable with new. It also has a dispatch-only source
 * interface for document mouse-move events, with its .NET event and delegate. No member has a
 * managed body: the runtime forwards each call to the COM object, passing strings as BSTRs and
 * object arguments as VARIANTs. Dispose is DispId 1 on each of the four dual interfaces.
 */
namespace FenteLix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This is a dual interface, so the runtime calls members through vtable slots in declaration
    /// order; reordering or inserting members shifts every later slot and calls the wrong native
    /// method. The DispIds are used only by late-bound IDispatch callers. The Guid must equal the
    /// native IID, or casting a COM object to this interface fails in QueryInterface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("C7788F35-4CD5-489A-9DCE-06BBFFA8C162")]
    [ComImport]
    public interface ILMAppUtil
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime tells the CLR that the runtime's COM call stub
        /// supplies the body. The same pair appears on every member in this namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Dispose();
        /// <summary>
        /// The marshaler copies the managed path into a newly allocated BSTR for the call; a null
        /// string arrives as a null BSTR.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Init([In, MarshalAs(UnmanagedType.BStr)] string path);
        /// <summary>
        /// The vkernel object travels as a VARIANT by reference, so it must hold a value the
        /// runtime can convert to a VARIANT, such as a string, number or COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void ViewInBrowser([In, MarshalAs(UnmanagedType.Struct)] ref object vkernel, [MarshalAs(UnmanagedType.BStr), In] string bstrBrowser);
        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the native BSTR,
        /// so callers never release it themselves.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPageThumbnailFilename([In, MarshalAs(UnmanagedType.BStr)] string bstrfilein);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearAllThumbnails([MarshalAs(UnmanagedType.BStr), In] string bstrpath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        void ValidQuicktimeAndOS();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void CreateWebPage([MarshalAs(UnmanagedType.Struct), In] ref object vkernel, [MarshalAs(UnmanagedType.BStr), In] string bstrFilename);
        /// <summary>
        /// Both names go over as BSTRs, and the caller's window handle goes as a plain 32-bit int;
        /// the result is also an int.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindMainInstance([MarshalAs(UnmanagedType.BStr), In] string windowname, [MarshalAs(UnmanagedType.BStr), In] string exename, [In] int callerhwnd);
        /// <summary>
        /// Both window handles are plain ints, the same type that FindMainInstance returns, and the
        /// document text is passed as a BSTR.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendDocumentToInstance([In] int srchwnd, [In] int desthwnd, [MarshalAs(UnmanagedType.BStr), In] string document);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        void ViewPageInBrowser([MarshalAs(UnmanagedType.Struct), In] ref object vkernel, [In, MarshalAs(UnmanagedType.BStr)] string bstrBrowser, [In, MarshalAs(UnmanagedType.BStr)] string bstrFileNameHTML);
    }

    /// <summary>
    /// This licence interface is also dual, so slot order matters here as well. DispIds jump from
    /// 13 to 0x10 (16) and 0x11 (17); the hex values are ordinary ids and need no conversion when
    /// matching native declarations.
    /// </summary>
    [ComImport, Guid("59BD53D6-E3CD-4051-B7EB-55F903160455"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ILMLicence
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Dispose();
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLicenceeName();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetLicenceeCompany();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSerialNumber();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetDaysLeft();
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCode();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        int SetCode([MarshalAs(UnmanagedType.BStr), In] string sig);
        /// <summary>
        /// The allowReset argument and the result are both declared as int rather than bool, so no
        /// boolean marshaling takes place; callers pass and test integer values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        int IsValid([In] int allowReset);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        int GetBatchMin();
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBatchMax();
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBatchNumber();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        void SaveLastID();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActivationKey();
        [DispId(0x11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Init([MarshalAs(UnmanagedType.BStr), In] string licfilename);
    }

    /// <summary>
    /// This preferences interface mixes hex and decimal DispIds: 0x13 is 19 and is followed
    /// directly by decimal 20, then 0x15 (21). Compare numeric values, not spelling, when matching
    /// them to the native type library.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport, Guid("F890A56E-5095-436A-9F64-E47CD9863140")]
    public interface ILMPreference
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Dispose();
        [DispId(0x13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Load([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x15)]
        void SetKenelPreference([In, MarshalAs(UnmanagedType.Struct)] ref object var);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x17)]
        int GetNbHistoryFiles();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x18)]
        int GetHistoryLimit();
        [DispId(0x19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHistoryFile([In] int idx);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1a)]
        string GetHistoryFileTruncate([In] int idx);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1b)]
        void SetHistoryFile([MarshalAs(UnmanagedType.BStr), In] string bstrFilename);
        [DispId(0x1c)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetObjectWrapped(out int @object);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1d)]
        void GetApplicationBound(out int max, out int left, out int top, out int width, out int height, out double percentelem);
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetApplicationBound([In] int max, [In] int left, [In] int top, [In] int width, [In] int height, [In] double percentelem);
        [DispId(0x1f)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBrowserCount();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x20)]
        void GetBrowser([In] int index, [MarshalAs(UnmanagedType.BStr)] out string browserName, [MarshalAs(UnmanagedType.BStr)] out string browserPath);
        [DispId(0x21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearBrowsers();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x22)]
        void AddBrowser([In, MarshalAs(UnmanagedType.BStr)] string browserName, [In, MarshalAs(UnmanagedType.BStr)] string browserPath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x23)]
        void SaveBrowsers();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x24)]
        void RemoveHistoryFile([MarshalAs(UnmanagedType.BStr), In] string bstrFilename);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetSetting([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string defValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x26)]
        void SaveSetting([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string value);
        [DispId(0x2a)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteInstallerName();
    }

    /// <summary>
    /// The project interface is dual; its DispIds run 1, 2, 8, 9, 13, 0x11 (17), 0x16 (22), 0x25
    /// (37) and 0x26 (38), while vtable calls still follow declaration order.
    /// </summary>
    [ComImport, Guid("B3CE1647-27F2-4F91-AAC4-B48FC4AFEF62"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ILMProject
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Dispose();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void LoadFile([MarshalAs(UnmanagedType.BStr), In] string Filename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void SetKernel([In, MarshalAs(UnmanagedType.Struct)] ref object vkernel);
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetKernel([MarshalAs(UnmanagedType.Struct)] out object variant);
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save();
        [DispId(0x11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetObjectWrapped(out int @object);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x16)]
        void PushUndo();
        [DispId(0x25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHn([In] int idx);
        [DispId(0x26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetHn([In] int idx, [MarshalAs(UnmanagedType.BStr), In] string bstr);
    }

    /// <summary>
    /// This interface reuses ILMAppUtil's IID and adds the CoClass attribute. That lets C# code
    /// write new CLMAppUtil(), which the compiler turns into creating a CLMAppUtilClass instance
    /// cast to this interface; the three interfaces below follow the same pattern.
    /// </summary>
    [ComImport, Guid("C7788F35-4CD5-489A-9DCE-06BBFFA8C162"), CoClass(typeof(CLMAppUtilClass))]
    public interface CLMAppUtil : ILMAppUtil
    {
    }

    [ComImport, Guid("59BD53D6-E3CD-4051-B7EB-55F903160455"), CoClass(typeof(CLMLicenceClass))]
    public interface CLMLicence : ILMLicence
    {
    }

    [ComImport, Guid("F890A56E-5095-436A-9F64-E47CD9863140"), CoClass(typeof(CLMPreferenceClass))]
    public interface CLMPreference : ILMPreference
    {
    }

    [ComImport, Guid("B3CE1647-27F2-4F91-AAC4-B48FC4AFEF62"), CoClass(typeof(CLMProjectClass))]
    public interface CLMProject : ILMProject
    {
    }

    /// <summary>
    /// This is a dispatch-only source interface, so the COM object fires events by DispId; only the
    /// id, not member order, links a native event to its managed method.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("D507247B-73BA-41D3-885C-B6985F4FED63")]
    public interface _ILMDocumentEvents
    {
        /// <summary>
        /// The event signature has two out ints, so the callee, not the firing object, supplies the
        /// x and y values.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EventMouseMove(out int x, out int y);
    }

    /// <summary>
    /// ComEventInterface links the dispatch source interface to the provider type the runtime uses
    /// to add and remove handlers on EventMouseMove. FHidden and ComVisible(false) keep this
    /// managed-only event interface out of type library browsing and COM export.
    /// </summary>
    [ComEventInterface(typeof(_ILMDocumentEvents), typeof(_ILMDocumentEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ILMDocumentEvents_Event
    {
        event _ILMDocumentEvents_EventMouseMoveEventHandler EventMouseMove;
    }

    /// <summary>
    /// Because x and y are out parameters, C# requires every handler to assign both before
    /// returning.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ILMDocumentEvents_EventMouseMoveEventHandler(out int x, out int y);
}
