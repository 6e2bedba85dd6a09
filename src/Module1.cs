/*
 * Supplies the managed half of a mixed module: P/Invoke declarations, the app-domain load and
 * unload sequence, and helpers that act on native objects such as COM pointers, ATL arrays and
 * enumerators, dialog templates, float vectors and uint sorting. RunManagedEntry keeps each
 * stage's failure text in a GC handle, counts the domain in domainCount, and on failure undoes
 * that through HandleUnloadException before throwing ModuleLoadException. OnDomainUnload is hooked
 * to both DomainUnload and ProcessExit and acts once under exitGuard. Helpers reach fields by
 * fixed byte offsets that assume 4-byte pointers, so a layout change must be carried into every
 * matching offset.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using std;
static partial class Module1 {
    /// <summary>
    /// Teardown latch for OnDomainUnload. The first caller swaps it from 0 to 1 with
    /// Interlocked.Exchange and runs the handler's body, so the second of the two registered unload
    /// notifications finds 1 and returns. ResetExitGuard writes 0 again.
    /// </summary>
    [FixedAddressValueType]
    static int exitGuard;
    /// <summary>
    /// This Progress.State field is touched here only through ResetStartupProgress, which stores
    /// the enum's zero value. The thread, module and domain progress fields below follow the same
    /// pattern with their own Reset helpers.
    /// </summary>
    [FixedAddressValueType]
    static CrtImplementationDetails.Progress.State startupProgressState;
    [FixedAddressValueType]
    static bool unloadPending;
    [FixedAddressValueType]
    static CrtImplementationDetails.Progress.State moduleProgressState;
    /// <summary>
    /// Gate for OnDomainUnload. While it holds 0, the handler returns without touching exitGuard or
    /// domainCount, so unload work only starts once it is nonzero. ResetExitHookFlag returns it to
    /// 0.
    /// </summary>
    [FixedAddressValueType]
    static int exitHookRegistered;
    [FixedAddressValueType]
    static CrtImplementationDetails.Progress.State threadProgressState;
    [FixedAddressValueType]
    static CrtImplementationDetails.Progress.State domainProgressState;
    /// <summary>
    /// Capacity, counted in entries, of the per-domain exit list. _initatexit_app_domain sets it to
    /// 32 together with the begin and end pointers below, which matches a 128-byte block of 4-byte
    /// entries.
    /// </summary>
    [FixedAddressValueType]
    static uint __exit_list_size_app_domain;
    /// <summary>
    /// Begin and end of the per-domain exit list. They hold values returned by _encode_pointer
    /// rather than raw addresses. _initatexit_app_domain sets both to the same encoded value, so
    /// the list starts empty.
    /// </summary>
    [FixedAddressValueType]
    static unsafe void* __onexitbegin_app_domain;
    [FixedAddressValueType]
    static unsafe void* __onexitend_app_domain;
    /// <summary>
    /// Raw GCHandle value read by GetFiberValue, which rebuilds a handle from it when it is
    /// non-null. IncrementInitDepth clears it whenever it creates a new lock object.
    /// </summary>
    [FixedAddressValueType]
    static unsafe void* gcHandleSlot;
    /// <summary>
    /// Nesting depth of IncrementInitDepth calls. It restarts at 0 when a new lock object is
    /// created and is raised on each increment. DecrementInitDepth calls ReleaseLockObject when it
    /// drops back to 0, so each increment needs exactly one matching decrement.
    /// </summary>
    [FixedAddressValueType]
    static int initDepth;
    /// <summary>
    /// Declarations that carry MethodImplOptions.Unmanaged but no DllImport, like this one, are
    /// bound to native code inside this same module rather than to an export found through
    /// Module1Native.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();
    /// <summary>
    /// Each DllImport in this class sets SetLastError=true, so the marshaller records the thread's
    /// last Win32 error after the call for Marshal.GetLastWin32Error. StdCall is used for Win32 and
    /// OLE APIs and Cdecl for CRT-style routines. A mismatch between a declaration and the native
    /// function corrupts the stack on 32-bit x86.
    /// </summary>
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);
    [SuppressUnmanagedCodeSecurity]
    public static void ThrowModuleLoadException(string p0, Exception p1) {
        throw new CrtImplementationDetails.ModuleLoadException(p0, p1);
    }
    [SuppressUnmanagedCodeSecurity]
    public static void ThrowModuleLoadException(string p0) {
        throw new CrtImplementationDetails.ModuleLoadException(p0, null);
    }
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ReportUnknownFailure();
    [SuppressUnmanagedCodeSecurity]
    public static void ThrowNestedModuleLoadException(Exception p0, Exception p1) {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException(p0, p1);
    }
    [SuppressUnmanagedCodeSecurity]
    public static void RegisterModuleUninitializer(EventHandler p0) {
        AppDomain.CurrentDomain.DomainUnload += p0;
        AppDomain.CurrentDomain.ProcessExit += p0;
    }
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();
    /// <summary>
    /// ThisCall passes the first pointer argument as the C++ this pointer. This is how the string
    /// and exception members declared with it receive the object they operate on.
    /// </summary>
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe basic_string* ConstructString(basic_string* p0, basic_string* p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyString(basic_string* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetStringChars(basic_string* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteArray(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* ConstructException(exception* p0, exception* p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyException(exception* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int EndDialog(HWND__* p0, int p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ParseInt(sbyte* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetDlgItemTextA(HWND__* p0, int p1, sbyte* p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void SetStartupFlag([MarshalAs(UnmanagedType.U1)] bool p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VarBstrCmp(char* p0, char* p1, uint p2, uint p3);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SysStringByteLen(char* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Free(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* SysAllocStringLen(char* p0, uint p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SysFreeString(char* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* SysAllocString(char* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedDecrement(int* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedIncrement(int* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AtlInternalQueryInterface(void* p0, ATL._ATL_INTMAP_ENTRY* p1, _GUID* p2, void** p3);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int UnRegisterTypeLib(_GUID* p0, ushort p1, ushort p2, uint p3, tagSYSKIND p4);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AtlRegisterClassCategoriesHelper(_GUID* p0, ATL._ATL_CATMAP_ENTRY* p1, int p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AtlLoadTypeLib(HINSTANCE__* p0, char* p1, char** p2, ITypeLib** p3);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CopyWideStringSafe(char* p0, uint p1, char* p2, uint p3);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SysStringLen(char* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* CharNextW(char* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AtlGetPerUserRegistration(bool* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegisterTypeLib(ITypeLib* p0, char* p1, char* p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AtlComModuleGetClassObject(ATL._ATL_COM_MODULE70* p0, _GUID* p1, _GUID* p2, void** p3);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AtlCallTermFunc(ATL._ATL_MODULE70* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetThreadLocale(uint p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetThreadLocale();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AtlCreateRegistrar(IRegistrar** p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AtlUpdateRegistryFromResourceD(HINSTANCE__* p0, char* p1, int p2, ATL._ATL_REGMAP_ENTRY* p3, IRegistrar* p4);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CopyMemorySafe(void* p0, uint p1, void* p2, uint p3);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _recalloc(void* p0, uint p1, uint p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* calloc(uint p0, uint p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe IUnknown* AtlComPtrAssign(IUnknown** p0, IUnknown* p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateBlock(uint p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int LoadTypeLib(char* p0, ITypeLib** p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* malloc(uint p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _resetstkoflw();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int lstrlenA(sbyte* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CompareWideStringsIgnoreCase(char* p0, char* p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetErrorInfo(uint p0, IErrorInfo** p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void VariantInit(tagVARIANT* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetExceptionMessage(exception* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VariantClear(tagVARIANT* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AtlAxGetHost(HWND__* p0, IUnknown** p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DestroyWindow(HWND__* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void SetLastError(uint p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetWindowLongA(HWND__* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateThunk();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FlushInstructionCache(void* p0, void* p1, uint p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GetCurrentProcess();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AtlWinModuleExtractCreateWndData(ATL._ATL_WIN_MODULE70* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int AtlAxWinInit();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AtlAxCreateControlLicEx(char* p0, HWND__* p1, IStream* p2, IUnknown** p3, IUnknown** p4, _GUID* p5, IUnknown* p6, char* p7);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendDlgItemMessageA(HWND__* p0, int p1, uint p2, uint p3, int p4);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MapDialogRect(HWND__* p0, tagRECT* p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetWindowContextHelpId(HWND__* p0, uint p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CreateStreamOnHGlobal(void* p0, int p1, IStream** p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GlobalUnlock(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GlobalLock(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GlobalAlloc(uint p0, uint p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* GetWindow(HWND__* p0, uint p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LockResource(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AtlWinModuleAddCreateWndData(ATL._ATL_WIN_MODULE70* p0, ATL._AtlCreateWndData* p1, void* p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* GetDesktopWindow();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeThunk(void* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetDlgItemTextA(HWND__* p0, int p1, sbyte* p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double ceil(double p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe basic_string* ConstructString(basic_string* p0, sbyte* p1);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe IUnknown* AtlComQIPtrAssign(IUnknown** p0, IUnknown* p1, _GUID* p2);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _invalid_parameter_noinfo();
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* ConstructException(exception* p0);
    [DllImport("Module1Native", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* ConstructException(exception* p0, sbyte** p1);

    /// <summary>
    /// Returns false only when __native_dllmain_reason is 0 or 1 (the Windows DLL_PROCESS_DETACH
    /// and DLL_PROCESS_ATTACH reasons) and __native_vcclrit_reason still holds uint.MaxValue. Every
    /// other combination yields true, including a dllmain reason that was never set (uint.MaxValue)
    /// and a vcclrit reason that was set. Example: dllmain reason 1 with vcclrit unset gives false,
    /// and dllmain reason 2 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static bool IsDllMainNotRunning() {
        return ((__native_dllmain_reason == uint.MaxValue) ? (byte)0 : (byte)1) == 0 || ((__native_vcclrit_reason == uint.MaxValue) ? (byte)0 : (byte)1) != 0 || (byte)(__native_dllmain_reason == 1u ? 1 : 0) == 0 && (byte)(__native_dllmain_reason == 0u ? 1 : 0) == 0;
    }
    static unsafe int KeepModuleAlive(void* cookie) {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    static bool NeedsInitialization() {
        // The process-wide or native initialization is needed while it has not run yet, in this
        // domain or an earlier one.
        return HasPerProcess() && !perProcessInitialized || HasNative() && !nativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized;
    }
    /// <summary>
    /// Each of these Reset helpers writes zero to one fixed-address field: 0 for the int counters
    /// and flags, false for unloadPending, and the zero value of Progress.State for the four
    /// progress fields.
    /// </summary>
    static void ResetExitHookFlag() {
        exitHookRegistered = 0;
    }
    static void ResetExitGuard() {
        exitGuard = 0;
    }
    static void ResetUnloadPending() {
        unloadPending = false;
    }
    static void ResetThreadProgress() {
        threadProgressState = 0;
    }
    static void ResetModuleProgress() {
        moduleProgressState = 0;
    }
    static void ResetDomainProgress() {
        domainProgressState = 0;
    }
    static void ResetStartupProgress() {
        startupProgressState = 0;
    }
    /// <summary>
    /// Writes this stage's failure text into the module's GC handle before native and per-process
    /// initialization starts. If that initialization throws, RunManagedEntry reads the handle back,
    /// so the ModuleLoadException names the default-appdomain stage.
    /// </summary>
    static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* t) {
        SetGCHandleTarget((gcroot*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeNativeAndPerProcess();
    }
    /// <summary>
    /// Follows the same pattern as InitializeDefaultAppDomain: the handle's text is replaced first,
    /// then OnDomainUnload is subscribed through RegisterModuleUninitializer. A failure during
    /// subscription is therefore reported as an unload-registration failure.
    /// </summary>
    [DebuggerStepThrough]
    static unsafe void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* t) {
        SetGCHandleTarget((gcroot*)t, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(OnDomainUnload));
    }
    static void RunAppExitCallback() {
        _app_exit_callback();
    }
    /// <summary>
    /// Process-exit teardown. The exit callback runs first, then the per-process flag is cleared.
    /// _cexit and the reset of __native_startup_state to uninitialized happen only while
    /// nativeInitializedHere is set, and that flag is cleared alongside them, so a second call
    /// skips _cexit. nativeInitialized is cleared in either case and 0 is returned.
    /// </summary>
    static unsafe int RunProcessExit(void* cookie) {
        _exit_callback();
        perProcessInitialized = false;
        if (nativeInitializedHere) {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            nativeInitializedHere = false;
        }
        nativeInitialized = false;
        return 0;
    }
    /// <summary>
    /// Handler for unload and process exit. PrePrepareMethod and the reliability contract ask the
    /// runtime to prepare this method ahead of time, so it is compiled before teardown starts.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    static void OnDomainUnload(object source, EventArgs arguments) {
        // Both conditions must hold: the exit hook must be registered, and this call must be the
        // one that flips exitGuard from 0 to 1. The second of the DomainUnload and ProcessExit
        // notifications for the same domain therefore does nothing.
        if (exitHookRegistered != 0 && Interlocked.Exchange(ref exitGuard, 1) == 0) {
            // domainCount counts the domains that loaded this module. The decrement result decides whether
            // this is the final unload.
            var isLast = Interlocked.Decrement(ref domainCount) == 0;
            // The app exit callback runs in every domain that reaches this point, while
            // UninitializeDefaultDomain runs only after the last one. Example: with two domains
            // loaded, domainCount is 2. The first unload leaves 1 and only runs the callback; the
            // second leaves 0 and also uninitializes the default domain.
            _app_exit_callback();
            if (isLast) {
                UninitializeDefaultDomain();
            }
        }
    }
    /// <summary>
    /// Undo path for a load that already counted its domain. It decrements domainCount, runs the
    /// app exit callback and, if this was the last domain, uninitializes the default domain,
    /// mirroring OnDomainUnload. If this cleanup throws, the original failure and the cleanup
    /// failure are thrown together. If it succeeds, the method returns and RunManagedEntry throws
    /// the original failure itself.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    static unsafe void HandleUnloadException(CrtImplementationDetails.LanguageSupport* t, Exception innerException) {
        try {
            var isLast = Interlocked.Decrement(ref domainCount) == 0;
            RunAppExitCallback();
            if (isLast) {
                UninitializeDefaultDomain();
            }
        }
        catch (Exception exception) {
            ThrowNestedModuleLoadException(innerException, exception);
        }
        catch {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }
    /// <summary>
    /// Managed entry for loading the module into a domain. The handle's text is set to the generic
    /// load failure first, the domain is counted, and then InitializeModule runs. Later stages may
    /// overwrite the text, so a ModuleLoadException reports whichever stage wrote it last.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    static unsafe void RunManagedEntry(CrtImplementationDetails.LanguageSupport* t) {
        var registered = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetGCHandleTarget((gcroot*)t, "The C++ module failed to load.\n");
            // The increment and the registered flag sit in the finally of an empty try inside a
            // constrained region, where the runtime does not inject a thread abort. They therefore
            // change together, and the catch blocks can trust registered to tell whether
            // domainCount must be decremented again.
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
            }
            finally {
                Interlocked.Increment(ref domainCount);
                registered = true;
            }
            InitializeModule(t);
        }
        catch (Exception exception) {
            // Only a counted domain is uncounted. Calling HandleUnloadException without the
            // earlier increment would push domainCount below the true number of loaded domains.
            // When it returns normally, the ModuleLoadException below is thrown.
            if (registered) {
                HandleUnloadException(t, exception);
            }
            ThrowModuleLoadException(GetGCHandleTarget((gcroot*)t), exception);
        }
        catch {
            if (registered) {
                HandleUnloadException(t, null);
            }
            ThrowModuleLoadException(GetGCHandleTarget((gcroot*)t), null);
        }
    }
    /// <summary>
    /// Allocates the module's GC handle in the first pointer-sized slot of the LanguageSupport
    /// structure and returns the same pointer. It must run before any SetGCHandleTarget or
    /// GetGCHandleTarget call on that structure; FreeNativeHandle releases the handle.
    /// </summary>
    static unsafe CrtImplementationDetails.LanguageSupport* AllocateNativeHandle(CrtImplementationDetails.LanguageSupport* t) {
        AllocGCHandle((gcroot*)t);
        return t;
    }
    static unsafe void FreeNativeHandle(CrtImplementationDetails.LanguageSupport* t) {
        FreeGCHandle((gcroot*)t);
    }
    /// <summary>
    /// GCHandle.Alloc(null) creates a normal handle with no target yet. Its IntPtr form is written
    /// into the slot at t, so later calls can rebuild the same handle from the raw bytes. The
    /// target is filled in by SetGCHandleTarget.
    /// </summary>
    [DebuggerStepThrough]
    static unsafe gcroot* AllocGCHandle(gcroot* t) {
        var handle = GCHandle.Alloc(null);
        *(void**)t = (void*)(IntPtr)handle;
        return t;
    }
    /// <summary>
    /// Rebuilds the handle from the slot, frees it and zeroes the slot, so the freed handle value
    /// is not left where another call could pick it up.
    /// </summary>
    [DebuggerStepThrough]
    static unsafe void FreeGCHandle(gcroot* t) {
        var handle = (GCHandle)new IntPtr(*(void**)t);
        handle.Free();
        *(void**)t = null;
    }
    /// <summary>
    /// Replaces the handle's target with a message string and returns t for chaining. The handle
    /// must already exist, because the slot's value is converted straight back to a GCHandle. Each
    /// load stage calls this before doing its work, so the text always names the most recent stage.
    /// </summary>
    [DebuggerStepThrough]
    static unsafe gcroot* SetGCHandleTarget(gcroot* t, string format) {
        var handle = (GCHandle)new IntPtr(*(void**)t);
        handle.Target = format;
        return t;
    }
    /// <summary>
    /// Reads back the string stored by SetGCHandleTarget. Before any string is set, the target is
    /// the null given at allocation, so the result is null.
    /// </summary>
    static unsafe string GetGCHandleTarget(gcroot* t) {
        var handle = (GCHandle)new IntPtr(*(void**)t);
        return (string)handle.Target;
    }
    /// <summary>
    /// Returns the GCHandle kept in gcHandleSlot, boxed as a ValueType, or null when the slot is
    /// empty. It hands back the handle itself, not the object the handle refers to.
    /// </summary>
    [DebuggerStepThrough]
    unsafe static ValueType GetFiberValue() {
        ValueType value;
        if (gcHandleSlot != null) {
            var slot = new IntPtr(gcHandleSlot);
            value = (ValueType)GCHandle.FromIntPtr(slot);
        } else {
            value = null;
        }
        return value;
    }
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    static bool HasFiberValue() {
        return GetLockObject() != null;
    }
    /// <summary>
    /// On the first call, when no lock object exists, it makes a new object, clears gcHandleSlot,
    /// passes the object to SetLockObject and restarts initDepth at 0. Every call then adds one.
    /// Example: three nested calls from an empty state leave initDepth at 3 with a single lock
    /// object.
    /// </summary>
    [DebuggerStepThrough]
    static unsafe void IncrementInitDepth() {
        if (!HasFiberValue()) {
            object value = new object();
            gcHandleSlot = null;
            SetLockObject(value);
            initDepth = 0;
        }
        initDepth += 1;
    }
    /// <summary>
    /// Enters the monitor of the lock object only if one exists, and reports whether it did. A
    /// caller should call ExitFiberLock only after a true result, since Monitor.Exit on a lock the
    /// thread does not hold throws SynchronizationLockException.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    static bool EnterFiberLock() {
        var entered = false;
        if (HasFiberValue()) {
            Monitor.Enter(GetLockObject());
            entered = true;
        }
        return entered;
    }
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    static bool ExitFiberLock() {
        var exited = false;
        if (HasFiberValue()) {
            Monitor.Exit(GetLockObject());
            exited = true;
        }
        return exited;
    }
    /// <summary>
    /// Raises initDepth, creating the lock object if needed, and reports whether a lock object
    /// exists afterwards. The exit-list setup methods below proceed only on a true result.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    static bool EnsureInitialized() {
        IncrementInitDepth();
        return HasFiberValue();
    }
    /// <summary>
    /// Undoes one IncrementInitDepth. When the count returns to exactly 0, the lock object is
    /// released through ReleaseLockObject. An extra call made at depth 0 would take the count below
    /// zero and never reach the release.
    /// </summary>
    [DebuggerStepThrough]
    static void DecrementInitDepth() {
        if ((initDepth -= 1) == 0) {
            ReleaseLockObject();
        }
    }
    /// <summary>
    /// Sets up the process-level exit list. It returns 1 after allocating, and 0 when no lock
    /// object exists; in that case the list fields are left unchanged.
    /// </summary>
    [DebuggerStepThrough]
    static unsafe int _initatexit_m() {
        var result = 0;
        if (EnsureInitialized()) {
            // The 128 bytes of unmanaged memory hold 32 four-byte entries, the capacity stored in
            // __exit_list_size. Begin and end both receive the same encoded pointer, which marks
            // the list as empty.
            var buffer = Marshal.AllocHGlobal(128);
            __onexitbegin_m = _encode_pointer(buffer.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Performs the same setup for the per-domain exit list fields in this class. Unlike
    /// _initatexit_m, it returns 1 even when EnsureInitialized reports no lock object and nothing
    /// was allocated.
    /// </summary>
    [DebuggerStepThrough]
    static unsafe int _initatexit_app_domain() {
        if (EnsureInitialized()) {
            var buffer = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = _encode_pointer(buffer.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }
    /// <summary>
    /// The message string lives 12 bytes into the logic_error object. GetStringChars returns a
    /// pointer into that string's own buffer, so the result is valid only while the exception
    /// object exists.
    /// </summary>
    static unsafe sbyte* GetLogicErrorMessage(logic_error* t) {
        return GetStringChars((basic_string*)((nint)t + 12));
    }
    [DebuggerStepThrough]
    static ModuleHandle GetThisModuleHandle() {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }
    /// <summary>
    /// The argument is not a real address: it carries a metadata method token, which the cast to
    /// int recovers. The token is resolved against this module's handle and turned into a callable
    /// function pointer. Example: a MethodDef token such as 0x06000010 becomes the entry point of
    /// that method in this module.
    /// </summary>
    [DebuggerStepThrough]
    static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        var moduleHandle = GetThisModuleHandle();
        var methodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
        var functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
    static int ReturnZero(int _param0) {
        return 0;
    }
    /// <summary>
    /// Returns the raw interface pointer held at the start of the smart-pointer object. No AddRef
    /// is made, so the caller must not Release the result unless it takes its own reference.
    /// </summary>
    static unsafe IRsNode* GetRsNode(ATL.CComPtrBase_IRsNode* t) {
        return *(IRsNode**)t;
    }
    static unsafe ATL._ATL_CATMAP_ENTRY* GetCategoryMap() {
        return null;
    }
    /// <summary>
    /// Event callbacks for CRcApOpenToolbar. Each one returns S_OK without reading its arguments or
    /// writing pHandled, so callers see success and an unchanged handled flag.
    /// </summary>
    static unsafe int OnConnectionAdvise(CRcApOpenToolbar* t, _GUID con_id, IRsDataCache* pDataCache, tagVARIANT* pVtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnDataChanged(CRcApOpenToolbar* t, _GUID con_id, IRsDataCache* pDataCache, tagVARIANT* pvtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnConnectionData(CRcApOpenToolbar* t, _GUID con_id, tagVARIANT* pVtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnConnectionUnadvise(CRcApOpenToolbar* t, _GUID con_id, byte* pHandled) {
        return 0;
    }
    static unsafe int OnStart(CRcApOpenToolbar* t) {
        return 0;
    }
    static unsafe int OnPause(CRcApOpenToolbar* t) {
        return 0;
    }
    static unsafe int OnStop(CRcApOpenToolbar* t) {
        return 0;
    }
    static unsafe int Undo(CRcApOpenToolbar* t) {
        return 0;
    }
    static unsafe int Redo(CRcApOpenToolbar* t) {
        return 0;
    }
    /// <summary>
    /// Reports that the command cannot be undone by writing 0 through isUndoable, then returns
    /// S_OK. The pointer must be valid, because it is written without a null check.
    /// </summary>
    static unsafe int SetUndoableFlag(CRcApOpenToolbar* t, byte* isUndoable) {
        *isUndoable = (byte)0;
        return 0;
    }
    static unsafe ATL.az* GetPointerValue(ATL.ay* t) {
        return *(ATL.az**)t;
    }
    static unsafe ATL.dd* InitNullPointer(ATL.dd* t) {
        *(void**)t = null;
        return t;
    }
    static unsafe IRnEncapsulator* GetEncapsulator(ATL.CComPtrBase_IRnEncapsulator* t) {
        return *(IRnEncapsulator**)t;
    }
    static unsafe IRnEncapsulator** GetEncapsulatorAddress(ATL.CComPtrBase_IRnEncapsulator* t) {
        return (IRnEncapsulator**)t;
    }
    static unsafe ATL._NoAddRefReleaseOnCComPtr_IRnEncapsulator* GetEncapsulatorTarget(ATL.CComPtrBase_IRnEncapsulator* t) {
        return *(ATL._NoAddRefReleaseOnCComPtr_IRnEncapsulator**)t;
    }
    static unsafe ATL._NoAddRefReleaseOnCComPtr_IRsBaseNode* GetBaseNodeTarget(ATL.CComPtrBase_IRsBaseNode* t) {
        return *(ATL._NoAddRefReleaseOnCComPtr_IRsBaseNode**)t;
    }
    /// <summary>
    /// A null source leaves the wrapper holding a null BSTR, which OLE treats as an empty string.
    /// Otherwise SysAllocString makes a copy. The slot is written before the null check, so when
    /// allocation fails the wrapper already holds null when AtlThrow raises E_OUTOFMEMORY, and its
    /// cleanup has nothing to free.
    /// </summary>
    static unsafe ATL.CComBSTR* ConstructBstr(ATL.CComBSTR* t, char* pSrc) {
        if (pSrc == null) {
            *(void**)t = null;
        } else {
            var bstr = SysAllocString(pSrc);
            *(void**)t = bstr;
            if (bstr == null) {
                AtlThrow(-2147024882);
            }
        }
        return t;
    }
    /// <summary>
    /// Frees the held BSTR with SysFreeString, which ignores a null pointer, so a wrapper built
    /// from a null source can be released without a check. The slot is not cleared afterwards, so
    /// this must run only once per wrapper.
    /// </summary>
    static unsafe void ReleaseBstr(ATL.CComBSTR* t) {
        SysFreeString(*(char**)t);
    }
    static int ReturnNoError(int _param0) {
        return 0;
    }
    /// <summary>
    /// Each RegisterAtExit helper passes the address of one static teardown function to _atexit_m.
    /// The cast to delegate*&lt;void&gt; matches the parameterless, void signature those functions
    /// have.
    /// </summary>
    static unsafe void RegisterAtExitA() {
        _atexit_m((delegate*<void>)&DestroyModuleSectionA);
    }
    static unsafe void RegisterAtExitB() {
        _atexit_m((delegate*<void>)&DestroyNodeFactory);
    }
    static unsafe void RegisterAtExitC() {
        _atexit_m((delegate*<void>)&DestroyDoFactory);
    }
    static unsafe void RegisterAtExitD() {
        _atexit_m((delegate*<void>)&DestroyModuleSectionB);
    }
    /// <summary>
    /// Atomically adds one to the reference count stored 4 bytes into the object and returns the
    /// new count. The other AddRef overloads do the same at the offset where their type keeps its
    /// count: 16, 12, 24, 20 or 8 bytes in.
    /// </summary>
    static unsafe uint AddRef(ATL.ev* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 4));
    }
    static unsafe uint AddRef(ATL.ew* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 4));
    }
    static unsafe uint AddRef(ATL.ex* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 4));
    }
    /// <summary>
    /// The critical section starts 8 bytes into the factory. A bool placed 24 bytes after the
    /// section's start, just past the 24-byte RTL_CRITICAL_SECTION of 32-bit Windows, records
    /// whether it was initialized. Clearing the flag before DeleteCriticalSection makes a repeated
    /// call skip the delete instead of deleting twice.
    /// </summary>
    static unsafe void DeleteCriticalSectionFactory(CRsNodeFactory* t) {
        var section = (ATL.CComAutoDeleteCriticalSection*)((nint)t + 4 + 4);
        var initialized = (ATL.CComAutoDeleteCriticalSection*)((nint)section + 24);
        if (*(bool*)initialized) {
            *(bool*)initialized = false;
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        }
    }
    static unsafe void DeleteCriticalSectionFactory(CRsDoFactory* t) {
        var section = (ATL.CComAutoDeleteCriticalSection*)((nint)t + 4 + 4);
        var initialized = (ATL.CComAutoDeleteCriticalSection*)((nint)section + 24);
        if (*(bool*)initialized) {
            *(bool*)initialized = false;
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        }
    }
    /// <summary>
    /// Starts from E_FAIL and switches to S_OK once InitializeCriticalSection returns. The filter
    /// catches only the structured exception code -1073741801 (STATUS_NO_MEMORY), which that call
    /// can raise when memory is short, and turns it into E_OUTOFMEMORY. Any other exception
    /// propagates.
    /// </summary>
    static unsafe int InitCriticalSectionSafe(ATL.CComCriticalSection* t) {
        var result = -2147467259;
        try {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)t);
            result = 0;
        }
        catch when (Marshal.GetExceptionCode() == -1073741801) {
            result = -2147024882;
        }
        return result;
    }
    /// <summary>
    /// Byte-by-byte equality test of two 16-byte GUIDs. It returns 1 only when all 16 bytes match,
    /// and 0 at the first difference in either direction. Example: GUIDs that first differ at byte
    /// 3 pass bytes 0 to 2, leave the loop at byte 3 and return 0.
    /// </summary>
    static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2) {
        var remaining = 16;
        var current = rguid2;
        var left = *(byte*)rguid1;
        var right = *(byte*)rguid2;
        if (left >= right) {
            // offset is the distance from rguid2 to rguid1, so adding it to the advancing pointer
            // into rguid2 reaches the same index in rguid1. remaining counts down from 16, and
            // reaching 1 on an equal byte means all 16 bytes matched.
            var offset = (_GUID*)((nint)rguid1 - (nint)rguid2);
            while (left == right) {
                if (remaining == 1) {
                    return 1;
                }
                remaining = remaining - 1;
                byte* leftByte = (byte*)((nint)offset + (nint)(current = (_GUID*)((nint)current + 1)));
                var nextLeft = *leftByte;
                right = *(byte*)current;
                left = nextLeft;
                if (left < right) {
                    break;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Releases the section in the same way as the factory overloads. Here the section sits 4 bytes
    /// into the object, and its initialized flag 24 bytes after that.
    /// </summary>
    static unsafe void DeleteAutoCriticalSection(ATL.CComObjectRootEx_CComMultiThreadModel* t) {
        var section = (ATL.CComAutoDeleteCriticalSection*)((nint)t + 4);
        var initialized = (ATL.CComAutoDeleteCriticalSection*)((nint)section + 24);
        if (*(bool*)initialized) {
            *(bool*)initialized = false;
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        }
    }
    static unsafe int GetNurbsPluginVersion(CRpNurbsPlugin* t, uint* pdwVersion) {
        *pdwVersion = 1638401u;
        return 0;
    }
    static unsafe void DestroyPluginModule(CRsNurbsPluginModule* t) {
        TermModule((ATL.fh*)t);
    }
    static unsafe uint AddRef(ATL.fj* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 16));
    }
    static unsafe void ReleaseModule(ATL.fi* t) {
        TermModule((ATL.CAtlModule*)t);
    }
    /// <summary>
    /// The module's lock count lives 8 bytes into CAtlModule, and this method, DecrementModuleRef
    /// and GetModuleRefCount all use that slot. The increment and decrement are atomic and return
    /// the new count. GetModuleRefCount is a plain read, so its value may already be stale if
    /// another thread changes the count.
    /// </summary>
    static unsafe int IncrementModuleRef(ATL.CAtlModule* t) {
        return InterlockedIncrement((int*)((nint)t + 8));
    }
    /// <summary>
    /// Returns the index, in UTF-16 code units, of the first character after the last backslash,
    /// slash or colon in the path. A null or empty path, or one with no separator, gives 0.
    /// Example: for C:\dir\file.txt the last separator is the backslash at index 6, so the result
    /// is 7, where file.txt begins.
    /// </summary>
    static unsafe uint GetPathNameStart(char* lpszPathName) {
        if (lpszPathName == null) {
            return 0;
        }
        var nameStart = lpszPathName;
        var current = lpszPathName;
        if (*(ushort*)lpszPathName != 0) {
            while (true) {
                var next = CharNextW(current);
                // Cases 92, 47 and 58 are the character codes of backslash, slash and colon.
                // Stepping with CharNextW means nameStart lands just past the whole separator
                // character.
                switch (*(ushort*)current) {
                case 92:
                case 47:
                case 58: {
                    nameStart = next;
                    break;
                }
                }
                current = next;
                if (*(ushort*)next == 0) {
                    break;
                }
            }
        }
        // The pointer difference is measured in bytes; shifting right by one converts it to 2-byte
        // UTF-16 units.
        return (uint)((nint)nameStart - (nint)lpszPathName >> 1);
    }
    static unsafe void ReleaseModule(ATL.CAtlModule* t) {
        TermModule(t);
    }
    static unsafe int DecrementModuleRef(ATL.CAtlModule* t) {
        return InterlockedDecrement((int*)((nint)t + 8));
    }
    static unsafe int GetModuleRefCount(ATL.CAtlModule* t) {
        return *(int*)((nint)t + 8);
    }
    static unsafe void RegisterAtExitE() {
        _atexit_m((delegate*<void>)&DestroyPluginModuleGlobal);
    }
    /// <summary>
    /// Returns the address of the IUnknown part embedded 8 bytes into the command object. This is
    /// pointer arithmetic only, with no AddRef. The other GetInterfacePointer overloads use offsets
    /// 12 and 4 for their own types.
    /// </summary>
    static unsafe IUnknown* GetInterfacePointer(CRcLoadNurbsDialogCmd* t) {
        return (IUnknown*)((nint)t + 8);
    }
    static unsafe IUnknown* GetInterfacePointer(CRcTopologyExample* t) {
        return (IUnknown*)((nint)t + 8);
    }
    static unsafe IUnknown* GetInterfacePointer(CRcApOpenToolbar* t) {
        return (IUnknown*)((nint)t + 8);
    }
    /// <summary>
    /// Always reports E_NOTIMPL, so aggregated creation through this factory fails for every outer
    /// object and interface.
    /// </summary>
    static unsafe int CreateAggregateInstance(CRsCmdFactory* t, IUnknown* pUnkOuter, _GUID* riid, IUnknown** ppvObject) {
        return -2147467263;
    }
    /// <summary>
    /// If a buffer exists, this runs the element destructors over the count stored 4 bytes in, then
    /// frees the buffer. An array that never allocated is left alone.
    /// </summary>
    static unsafe void ClearArray(ATL.CAtlArray_A* t) {
        var data = *(void**)t;
        if (data != null) {
            CallDestructorsA((uint)data, *(uint*)((nint)t + 4));
            Free(*(void**)t);
        }
    }
    static unsafe uint AddRef(ATL.fw* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 12));
    }
    static unsafe uint AddRef(ATL.fx* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 12));
    }
    static unsafe uint AddRef(ATL.fy* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 12));
    }
    static unsafe uint AddRef(ATL.CComObject_CComEnum_A* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 24));
    }
    /// <summary>
    /// Rewinds the enumerator by copying the begin pointer at offset 8 into the current-position
    /// pointer at offset 16. The end pointer at offset 12 is not touched.
    /// </summary>
    static unsafe int ResetEnumerator(ATL.CComEnumImpl_A* t) {
        *(void**)((nint)t + 16) = *(void**)((nint)t + 8);
        return 0;
    }
    static unsafe uint AddRef(ATL.gb* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 12));
    }
    static unsafe uint AddRef(ATL.CComObject_CComEnum_B* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 24));
    }
    static unsafe int ResetEnumerator(ATL.CComEnumImpl_B* t) {
        *(void**)((nint)t + 16) = *(void**)((nint)t + 8);
        return 0;
    }
    /// <summary>
    /// Advances the enumerator by up to celt 4-byte elements. A celt of zero is rejected with
    /// E_INVALIDARG. Otherwise the skip is clamped to what remains between the current position at
    /// offset 16 and the end at offset 12. Example: with 5 elements left, celt 7 skips 5, moves the
    /// position 20 bytes and returns S_FALSE (1); celt 3 returns S_OK.
    /// </summary>
    static unsafe int SkipEnumerator(ATL.CComEnumImpl_A* t, uint celt) {
        if (celt == 0) {
            return -2147024809;
        }
        uint skipped;
        var current = (uint)*(int*)((nint)t + 16);
        var remaining = (uint)(*(int*)((nint)t + 12) - (int)current >> 2);
        if (celt > remaining) {
            skipped = remaining;
        } else {
            skipped = celt;
        }
        *(int*)((nint)t + 16) = (int)(skipped * 4 + current);
        return (celt != skipped) ? 1 : 0;
    }
    static unsafe int SkipEnumerator(ATL.CComEnumImpl_B* t, uint celt) {
        if (celt == 0) {
            return -2147024809;
        }
        uint skipped;
        var current = (uint)*(int*)((nint)t + 16);
        var remaining = (uint)(*(int*)((nint)t + 12) - (int)current >> 2);
        if (celt > remaining) {
            skipped = remaining;
        } else {
            skipped = celt;
        }
        *(int*)((nint)t + 16) = (int)(skipped * 4 + current);
        return (celt != skipped) ? 1 : 0;
    }
    /// <summary>
    /// Ensures room for nNewSize 4-byte elements in a CAtlArray-style layout: buffer at offset 0,
    /// element count at 4, allocated slots at 8 and grow-by step at 12. Nothing changes when
    /// nNewSize already fits the current allocation. It returns false only when calloc fails, and
    /// new slots come back zeroed from calloc.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static unsafe bool GrowArray(ATL.CAtlArray_E* t, uint nNewSize) {
        var data = *(void**)t;
        var allocated = (uint)*(int*)((nint)t + 8);
        if (nNewSize > allocated) {
            // The first allocation takes the larger of the grow-by step and the request. Example:
            // step 0 with request 5 allocates exactly 5 slots, while step 16 with request 5
            // allocates 16. The buffer pointer is written before the null check, so a failed
            // calloc leaves the array still without a buffer.
            if (data == null) {
                var growBy = (uint)*(int*)((nint)t + 12);
                uint newSize;
                if (growBy > nNewSize) {
                    newSize = growBy;
                } else {
                    newSize = nNewSize;
                }
                var newData = calloc(newSize, 4);
                *(void**)t = newData;
                if (newData == null) {
                    return false;
                }
                *(int*)((nint)t + 8) = (int)newSize;
            } else {
                var growBy = (uint)*(int*)((nint)t + 12);
                // With no explicit step, the array grows by one eighth of its element count,
                // clamped to between 4 and 1024. Example: 40 elements give a step of 5, 16
                // elements give 4, and 20000 elements give 1024.
                if (growBy == 0) {
                    var eighth = (uint)(*(int*)((nint)t + 4) >>> 3);
                    int clamped;
                    if (eighth < 4) {
                        clamped = 4;
                    } else if (eighth > 1024) {
                        clamped = 1024;
                    } else {
                        clamped = (int)eighth;
                    }
                    growBy = (uint)clamped;
                }
                // The new allocation is the grown size unless the request is larger. Example: 40
                // allocated slots with step 5 and request 41 give 45 slots, while a request of 60
                // gives 60.
                var grownSize = growBy + allocated;
                uint newSize;
                if (nNewSize < grownSize) {
                    newSize = grownSize;
                } else {
                    newSize = nNewSize;
                }
                var newData = (ATL.ez*)calloc(newSize, 4);
                if (newData == null) {
                    return false;
                }
                // Only the used elements are moved, as raw bytes, into the new block. The old
                // block is then freed and the fields are pointed at the new one. If calloc failed,
                // the old buffer and counts were left as they were.
                MoveArrayElements(newData, (ATL.ez*)*(void**)t, (uint)*(int*)((nint)t + 4));
                Free(*(void**)t);
                *(void**)t = newData;
                *(int*)((nint)t + 8) = (int)newSize;
            }
        }
        return true;
    }
    /// <summary>
    /// Uses the same sizing and copy rules as the CAtlArray_E overload above, for a different
    /// element type. The overloads are kept identical, so a change to one applies to all of them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static unsafe bool GrowArray(ATL.CAtlArray_F* t, uint nNewSize) {
        var data = *(void**)t;
        var allocated = (uint)*(int*)((nint)t + 8);
        if (nNewSize > allocated) {
            if (data == null) {
                var growBy = (uint)*(int*)((nint)t + 12);
                uint newSize;
                if (growBy > nNewSize) {
                    newSize = growBy;
                } else {
                    newSize = nNewSize;
                }
                var newData = calloc(newSize, 4);
                *(void**)t = newData;
                if (newData == null) {
                    return false;
                }
                *(int*)((nint)t + 8) = (int)newSize;
            } else {
                var growBy = (uint)*(int*)((nint)t + 12);
                if (growBy == 0) {
                    var eighth = (uint)(*(int*)((nint)t + 4) >>> 3);
                    int clamped;
                    if (eighth < 4) {
                        clamped = 4;
                    } else if (eighth > 1024) {
                        clamped = 1024;
                    } else {
                        clamped = (int)eighth;
                    }
                    growBy = (uint)clamped;
                }
                var grownSize = growBy + allocated;
                uint newSize;
                if (nNewSize < grownSize) {
                    newSize = grownSize;
                } else {
                    newSize = nNewSize;
                }
                var newData = (ATL.gh*)calloc(newSize, 4);
                if (newData == null) {
                    return false;
                }
                MoveArrayElements(newData, (ATL.gh*)*(void**)t, (uint)*(int*)((nint)t + 4));
                Free(*(void**)t);
                *(void**)t = newData;
                *(int*)((nint)t + 8) = (int)newSize;
            }
        }
        return true;
    }
    /// <summary>
    /// Copies nElements 4-byte elements. The CRT errno results map to HRESULTs: 0 and STRUNCATE
    /// (80) are success, ENOMEM becomes E_OUTOFMEMORY, EINVAL or ERANGE becomes E_INVALIDARG, and
    /// anything else becomes E_FAIL. AtlThrow does not return on the error paths here.
    /// </summary>
    static unsafe void MoveArrayElements(ATL.ez* pDest, ATL.ez* pSrc, uint nElements) {
        var byteCount = nElements * 4;
        var result = memmove_s(pDest, byteCount, pSrc, byteCount);
        if (result == 0 || result == 80) {
            return;
        }
        if (result == 12) {
            AtlThrow(-2147024882);
        }
        if (result == 12 || result == 22 || result == 34) {
            AtlThrow(-2147024809);
        }
        AtlThrow(-2147467259);
    }
    /// <summary>
    /// Uses the same errno-to-HRESULT mapping as the overload above. Elements are moved as raw
    /// bytes, so these types must be movable by copying their 4 bytes.
    /// </summary>
    static unsafe void MoveArrayElements(ATL.gh* pDest, ATL.gh* pSrc, uint nElements) {
        var byteCount = nElements * 4;
        var result = memmove_s(pDest, byteCount, pSrc, byteCount);
        if (result == 0 || result == 80) {
            return;
        }
        if (result == 12) {
            AtlThrow(-2147024882);
        }
        if (result == 12 || result == 22 || result == 34) {
            AtlThrow(-2147024809);
        }
        AtlThrow(-2147467259);
    }
    /// <summary>
    /// Compares the GUIDs as four 32-bit words, which covers the same 16 bytes as IsEqualGUID. It
    /// returns 1 when all four words match, otherwise 0.
    /// </summary>
    static unsafe int InlineIsEqualGUID(_GUID* rguid1, _GUID* rguid2) {
        return (*(int*)rguid1 == *(int*)rguid2 && *(int*)((nint)rguid1 + 4) == *(int*)((nint)rguid2 + 4) && *(int*)((nint)rguid1 + 8) == *(int*)((nint)rguid2 + 8) && *(int*)((nint)rguid1 + 12) == *(int*)((nint)rguid2 + 12)) ? 1 : 0;
    }
    /// <summary>
    /// Allocates nRequestedSize bytes behind an 8-byte node header and pushes the node onto the
    /// list whose head pointer is stored at t, so the manager can later walk and free every block.
    /// Example: a request of 100 bytes mallocs 108, links the node, and returns the node's address
    /// plus 8.
    /// </summary>
    static unsafe void* AllocSafeBuffer(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager_CCRTAllocator* t, uint nRequestedSize) {
        var totalSize = 0U;
        // Checks that adding the 8-byte header cannot wrap around 32 bits. Example: a request of
        // 0xFFFFFFFA leaves only 5 bytes of headroom, so AtlThrow raises E_INVALIDARG instead of
        // allocating a tiny block.
        if (uint.MaxValue - nRequestedSize >= 8) {
            totalSize = nRequestedSize + 8;
        } else {
            AtlThrow(-2147024809);
        }
        var node = (ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager_CCRTAllocator.CAtlSafeAllocBufferNode*)malloc(totalSize);
        // When malloc fails, the list head is left alone and null is returned rather than thrown,
        // so the caller must check the result.
        if (node == null) {
            return null;
        }
        *(void**)node = *(void**)t;
        *(void**)t = node;
        return (void*)((nint)node + 8);
    }
    /// <summary>
    /// Adds two unsigned values only when the sum fits in 32 bits. Example: 0xFFFFFFF0 plus 0x20
    /// fails the check, returns E_INVALIDARG and leaves *ptResult unchanged. 10 plus 20 stores 30
    /// and returns S_OK.
    /// </summary>
    static unsafe int AddUnsignedChecked(uint* ptResult, uint tLeft, uint tRight) {
        if (uint.MaxValue - tLeft < tRight) {
            return -2147024809;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }
    static unsafe int CreateDataObject(CRsDoFactory* t, _GUID* piid, IRsDataObject** ppDataObj) {
        return -2147024809;
    }
    static unsafe int CreateAggregateInstance(CRsDoFactory* t, IUnknown* pUnkOuter, _GUID* riid, IUnknown** ppvObject) {
        return -2147467263;
    }
    static unsafe void ClearArray(ATL.CAtlArray_B* t) {
        var data = *(void**)t;
        if (data != null) {
            CallDestructorsB((uint)data, *(uint*)((nint)t + 4));
            Free(*(void**)t);
        }
    }
    static unsafe uint AddRef(ATL.CComObject_CComEnum_C* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 24));
    }
    static unsafe int ResetEnumerator(ATL.CComEnumImpl_C* t) {
        *(void**)((nint)t + 16) = *(void**)((nint)t + 8);
        return 0;
    }
    static unsafe int SkipEnumerator(ATL.CComEnumImpl_C* t, uint celt) {
        if (celt == 0) {
            return -2147024809;
        }
        uint skipped;
        var current = (uint)*(int*)((nint)t + 16);
        var remaining = (uint)(*(int*)((nint)t + 12) - (int)current >> 2);
        if (celt > remaining) {
            skipped = remaining;
        } else {
            skipped = celt;
        }
        *(int*)((nint)t + 16) = (int)(skipped * 4 + current);
        return (celt != skipped) ? 1 : 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    static unsafe bool GrowArray(ATL.CAtlArray_G* t, uint nNewSize) {
        var data = *(void**)t;
        var allocated = (uint)*(int*)((nint)t + 8);
        if (nNewSize > allocated) {
            if (data == null) {
                var growBy = (uint)*(int*)((nint)t + 12);
                uint newSize;
                if (growBy > nNewSize) {
                    newSize = growBy;
                } else {
                    newSize = nNewSize;
                }
                var newData = calloc(newSize, 4);
                *(void**)t = newData;
                if (newData == null) {
                    return false;
                }
                *(int*)((nint)t + 8) = (int)newSize;
            } else {
                var growBy = (uint)*(int*)((nint)t + 12);
                if (growBy == 0) {
                    var eighth = (uint)(*(int*)((nint)t + 4) >>> 3);
                    int clamped;
                    if (eighth < 4) {
                        clamped = 4;
                    } else if (eighth > 1024) {
                        clamped = 1024;
                    } else {
                        clamped = (int)eighth;
                    }
                    growBy = (uint)clamped;
                }
                var grownSize = growBy + allocated;
                uint newSize;
                if (nNewSize < grownSize) {
                    newSize = grownSize;
                } else {
                    newSize = nNewSize;
                }
                var newData = (ATL.gv*)calloc(newSize, 4);
                if (newData == null) {
                    return false;
                }
                MoveArrayElements(newData, (ATL.gv*)*(void**)t, (uint)*(int*)((nint)t + 4));
                Free(*(void**)t);
                *(void**)t = newData;
                *(int*)((nint)t + 8) = (int)newSize;
            }
        }
        return true;
    }
    static unsafe void MoveArrayElements(ATL.gv* pDest, ATL.gv* pSrc, uint nElements) {
        var byteCount = nElements * 4;
        var result = memmove_s(pDest, byteCount, pSrc, byteCount);
        if (result == 0 || result == 80) {
            return;
        }
        if (result == 12) {
            AtlThrow(-2147024882);
        }
        if (result == 12 || result == 22 || result == 34) {
            AtlThrow(-2147024809);
        }
        AtlThrow(-2147467259);
    }
    static unsafe IUnknown* GetInterfacePointer(CRnNurbsModifier* t) {
        return (IUnknown*)((nint)t + 12);
    }
    static unsafe IUnknown* GetInterfacePointer(CRnPlaneControlSurface* t) {
        return (IUnknown*)((nint)t + 4);
    }
    static unsafe int CreateAggregateInstance(CRsNodeFactory* t, IUnknown* pUnkOuter, _GUID* riid, IUnknown** ppvObject) {
        return -2147467263;
    }
    static unsafe void ClearArray(ATL.CAtlArray_C* t) {
        var data = *(void**)t;
        if (data != null) {
            CallDestructorsC((uint)data, *(uint*)((nint)t + 4));
            Free(*(void**)t);
        }
    }
    static unsafe void ClearArray(ATL.CAtlArray_D* t) {
        var data = *(void**)t;
        if (data != null) {
            CallDestructorsD((uint)data, *(uint*)((nint)t + 4));
            Free(*(void**)t);
        }
    }
    static unsafe uint AddRef(ATL.he* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 20));
    }
    static unsafe uint AddRef(ATL.hf* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 8));
    }
    static unsafe uint AddRef(ATL.CComObject_CComEnum_D* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 24));
    }
    static unsafe int ResetEnumerator(ATL.CComEnumImpl_D* t) {
        *(void**)((nint)t + 16) = *(void**)((nint)t + 8);
        return 0;
    }
    static unsafe uint AddRef(ATL.CComObject_CComEnum_E* t) {
        return (uint)InterlockedIncrement((int*)((nint)t + 24));
    }
    static unsafe int ResetEnumerator(ATL.CComEnumImpl_E* t) {
        *(void**)((nint)t + 16) = *(void**)((nint)t + 8);
        return 0;
    }
    /// <summary>
    /// Deletes the object whose pointer is held at the start of the wrapper; the held pointer
    /// itself is left as it is.
    /// </summary>
    static unsafe void DeleteOwnedPointer(std.hv* t) {
        delete(*(void**)t);
    }
    static unsafe void DeleteOwnedPointer(std.hw* t) {
        delete(*(void**)t);
    }
    static unsafe void DeleteOwnedPointer(std.hx* t) {
        delete(*(void**)t);
    }
    static unsafe void DeleteOwnedPointer(std.hy* t) {
        delete(*(void**)t);
    }
    /// <summary>
    /// Frees the float buffer held at offset 12, if any, and zeroes the first, last and end
    /// pointers at 12, 16 and 20. The vector then reads as empty and a second call frees nothing.
    /// Floats need no per-element destruction, unlike the vector-of-vectors overloads below.
    /// </summary>
    static unsafe void DestroyVector(std.FloatVector* t) {
        var first = *(void**)((nint)t + 12);
        if (first != null) {
            delete(first);
        }
        *(int*)((nint)t + 12) = 0;
        *(int*)((nint)t + 16) = 0;
        *(int*)((nint)t + 20) = 0;
    }
    /// <summary>
    /// For a table whose elements are themselves vectors, each element from first to last is
    /// destroyed through DestroyVectorRange, using the allocator found 8 bytes in. The block is
    /// then freed and the three pointers zeroed.
    /// </summary>
    static unsafe void DestroyVector(std.FloatVectorTable* t) {
        var first = *(std.FloatVectorList**)((nint)t + 12);
        if (first != null) {
            var category = default(_Nonscalar_ptr_iterator_tag);
            DestroyVectorRange(first, *(std.FloatVectorList**)((nint)t + 16), (std.FloatVectorListAllocator*)((nint)t + 8), category);
            delete(*(void**)((nint)t + 12));
        }
        *(int*)((nint)t + 12) = 0;
        *(int*)((nint)t + 16) = 0;
        *(int*)((nint)t + 20) = 0;
    }
    static unsafe void DestroyVector(std.FloatVectorList* t) {
        var first = *(std.FloatVector**)((nint)t + 12);
        if (first != null) {
            var category = default(_Nonscalar_ptr_iterator_tag);
            DestroyVectorRange(first, *(std.FloatVector**)((nint)t + 16), (std.FloatVectorAllocator*)((nint)t + 8), category);
            delete(*(void**)((nint)t + 12));
        }
        *(int*)((nint)t + 12) = 0;
        *(int*)((nint)t + 16) = 0;
        *(int*)((nint)t + 20) = 0;
    }
    static unsafe void DeallocateBlock(std.FloatAllocator* t, float* _Ptr, uint _Count) {
        delete(_Ptr);
    }
    static unsafe void DestroyRange(std.FloatVectorTable* t, std.FloatVectorList* _First, std.FloatVectorList* _Last) {
        var category = default(_Nonscalar_ptr_iterator_tag);
        DestroyVectorRange(_First, _Last, (std.FloatVectorListAllocator*)((nint)t + 8), category);
    }
    static unsafe void DestroyRange(std.FloatVectorList* t, std.FloatVector* _First, std.FloatVector* _Last) {
        var category = default(_Nonscalar_ptr_iterator_tag);
        DestroyVectorRange(_First, _Last, (std.FloatVectorAllocator*)((nint)t + 8), category);
    }
    static unsafe void DeallocateBlock(std.FloatVectorAllocator* t, std.FloatVector* _Ptr, uint _Count) {
        delete(_Ptr);
    }
    static unsafe void DeallocateBlock(std.IntAllocator* t, int* _Ptr, uint _Count) {
        delete(_Ptr);
    }
    static unsafe int SkipEnumerator(ATL.CComEnumImpl_D* t, uint celt) {
        if (celt == 0) {
            return -2147024809;
        }
        uint skipped;
        var current = (uint)*(int*)((nint)t + 16);
        var remaining = (uint)(*(int*)((nint)t + 12) - (int)current >> 2);
        if (celt > remaining) {
            skipped = remaining;
        } else {
            skipped = celt;
        }
        *(int*)((nint)t + 16) = (int)(skipped * 4 + current);
        return (celt != skipped) ? 1 : 0;
    }
    static unsafe int SkipEnumerator(ATL.CComEnumImpl_E* t, uint celt) {
        if (celt == 0) {
            return -2147024809;
        }
        uint skipped;
        var current = (uint)*(int*)((nint)t + 16);
        var remaining = (uint)(*(int*)((nint)t + 12) - (int)current >> 2);
        if (celt > remaining) {
            skipped = remaining;
        } else {
            skipped = celt;
        }
        *(int*)((nint)t + 16) = (int)(skipped * 4 + current);
        return (celt != skipped) ? 1 : 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    static unsafe bool GrowArray(ATL.CAtlArray_H* t, uint nNewSize) {
        var data = *(void**)t;
        var allocated = (uint)*(int*)((nint)t + 8);
        if (nNewSize > allocated) {
            if (data == null) {
                var growBy = (uint)*(int*)((nint)t + 12);
                uint newSize;
                if (growBy > nNewSize) {
                    newSize = growBy;
                } else {
                    newSize = nNewSize;
                }
                var newData = calloc(newSize, 4);
                *(void**)t = newData;
                if (newData == null) {
                    return false;
                }
                *(int*)((nint)t + 8) = (int)newSize;
            } else {
                var growBy = (uint)*(int*)((nint)t + 12);
                if (growBy == 0) {
                    var eighth = (uint)(*(int*)((nint)t + 4) >>> 3);
                    int clamped;
                    if (eighth < 4) {
                        clamped = 4;
                    } else if (eighth > 1024) {
                        clamped = 1024;
                    } else {
                        clamped = (int)eighth;
                    }
                    growBy = (uint)clamped;
                }
                var grownSize = growBy + allocated;
                uint newSize;
                if (nNewSize < grownSize) {
                    newSize = grownSize;
                } else {
                    newSize = nNewSize;
                }
                var newData = (ATL.ig*)calloc(newSize, 4);
                if (newData == null) {
                    return false;
                }
                MoveArrayElements(newData, (ATL.ig*)*(void**)t, (uint)*(int*)((nint)t + 4));
                Free(*(void**)t);
                *(void**)t = newData;
                *(int*)((nint)t + 8) = (int)newSize;
            }
        }
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    static unsafe bool GrowArray(ATL.CAtlArray_I* t, uint nNewSize) {
        var data = *(void**)t;
        var allocated = (uint)*(int*)((nint)t + 8);
        if (nNewSize > allocated) {
            if (data == null) {
                var growBy = (uint)*(int*)((nint)t + 12);
                uint newSize;
                if (growBy > nNewSize) {
                    newSize = growBy;
                } else {
                    newSize = nNewSize;
                }
                var newData = calloc(newSize, 4);
                *(void**)t = newData;
                if (newData == null) {
                    return false;
                }
                *(int*)((nint)t + 8) = (int)newSize;
            } else {
                var growBy = (uint)*(int*)((nint)t + 12);
                if (growBy == 0) {
                    var eighth = (uint)(*(int*)((nint)t + 4) >>> 3);
                    int clamped;
                    if (eighth < 4) {
                        clamped = 4;
                    } else if (eighth > 1024) {
                        clamped = 1024;
                    } else {
                        clamped = (int)eighth;
                    }
                    growBy = (uint)clamped;
                }
                var grownSize = growBy + allocated;
                uint newSize;
                if (nNewSize < grownSize) {
                    newSize = grownSize;
                } else {
                    newSize = nNewSize;
                }
                var newData = (ATL.ii*)calloc(newSize, 4);
                if (newData == null) {
                    return false;
                }
                MoveArrayElements(newData, (ATL.ii*)*(void**)t, (uint)*(int*)((nint)t + 4));
                Free(*(void**)t);
                *(void**)t = newData;
                *(int*)((nint)t + 8) = (int)newSize;
            }
        }
        return true;
    }
    static unsafe void MoveArrayElements(ATL.ig* pDest, ATL.ig* pSrc, uint nElements) {
        var byteCount = nElements * 4;
        var result = memmove_s(pDest, byteCount, pSrc, byteCount);
        if (result == 0 || result == 80) {
            return;
        }
        if (result == 12) {
            AtlThrow(-2147024882);
        }
        if (result == 12 || result == 22 || result == 34) {
            AtlThrow(-2147024809);
        }
        AtlThrow(-2147467259);
    }
    static unsafe void MoveArrayElements(ATL.ii* pDest, ATL.ii* pSrc, uint nElements) {
        var byteCount = nElements * 4;
        var result = memmove_s(pDest, byteCount, pSrc, byteCount);
        if (result == 0 || result == 80) {
            return;
        }
        if (result == 12) {
            AtlThrow(-2147024882);
        }
        if (result == 12 || result == 22 || result == 34) {
            AtlThrow(-2147024809);
        }
        AtlThrow(-2147467259);
    }
    /// <summary>
    /// The wrapper begins with its VARIANT, so the object pointer goes straight to VariantClear,
    /// which releases any payload and leaves the type empty.
    /// </summary>
    static unsafe void ClearVariantWrapper(ATL.CComVariant* t) {
        VariantClear((tagVARIANT*)t);
    }
    /// <summary>
    /// Cancel handler for the dialog. It clears the object fields at 32 and 36, puts the fields at
    /// 44 to 56 back to 4, 4, 16 and 16, and resets the global preservegroups, usematerials,
    /// nDoAutoFacet and fAutoFacetAngle settings to zero. It then ends the dialog with result 1.
    /// bHandled is not written, and 0 is returned.
    /// </summary>
    static unsafe int HandleDialogCancel(Catldlg* t, ushort wNotifyCode, ushort wID, HWND__* hWndCtl, int* bHandled) {
        *(void**)((nint)t + 32) = null;
        preservegroups = 0;
        *(void**)((nint)t + 36) = null;
        usematerials = 0;
        nDoAutoFacet = 0;
        fAutoFacetAngle = 0f;
        *(int*)((nint)t + 44) = 4;
        *(int*)((nint)t + 48) = 4;
        *(int*)((nint)t + 52) = 16;
        *(int*)((nint)t + 56) = 16;
        // The dialog's window handle is read from 4 bytes into the object. EndDialog comes last,
        // after every field and global has been reset.
        EndDialog(*(HWND__**)((nint)t + 4), 1);
        return 0;
    }
    /// <summary>
    /// The thunk sits 8 bytes into the window object, and its allocated code block 12 bytes into
    /// the thunk. FreeThunk runs only when a block was allocated. DestroyThunkWindow below does the
    /// same when given the thunk directly.
    /// </summary>
    static unsafe void DestroyWndProcThunk(ATL.CWindowImplRoot_CWindow* t) {
        var thunk = (ATL.CWndProcThunk*)((nint)t + 8);
        var code = *(void**)((nint)thunk + 12);
        if (code != null) {
            FreeThunk(code);
        }
    }
    /// <summary>
    /// Callbacks for CRcLoadNurbsDialogCmd follow the same pattern as the toolbar command. Each
    /// returns S_OK without writing pHandled, and SetUndoableFlag below reports the command as not
    /// undoable.
    /// </summary>
    static unsafe int OnConnectionAdvise(CRcLoadNurbsDialogCmd* t, _GUID con_id, IRsDataCache* pDataCache, tagVARIANT* pVtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnDataChanged(CRcLoadNurbsDialogCmd* t, _GUID con_id, IRsDataCache* pDataCache, tagVARIANT* pvtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnConnectionData(CRcLoadNurbsDialogCmd* t, _GUID con_id, tagVARIANT* pVtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnConnectionUnadvise(CRcLoadNurbsDialogCmd* t, _GUID con_id, byte* pHandled) {
        return 0;
    }
    static unsafe int OnStart(CRcLoadNurbsDialogCmd* t) {
        return 0;
    }
    static unsafe int OnPause(CRcLoadNurbsDialogCmd* t) {
        return 0;
    }
    static unsafe int OnStop(CRcLoadNurbsDialogCmd* t) {
        return 0;
    }
    static unsafe int Undo(CRcLoadNurbsDialogCmd* t) {
        return 0;
    }
    static unsafe int Redo(CRcLoadNurbsDialogCmd* t) {
        return 0;
    }
    static unsafe int SetUndoableFlag(CRcLoadNurbsDialogCmd* t, byte* isUndoable) {
        *isUndoable = (byte)0;
        return 0;
    }
    /// <summary>
    /// The conversion buffer keeps a pointer at offset 0 and a 128-byte inline buffer starting at
    /// offset 4. Only a pointer that has moved off the inline buffer was heap-allocated, so only
    /// that one is freed.
    /// </summary>
    static unsafe void FreeStringBuffer(ATL.CA2AEX_128* t) {
        var buffer = *(sbyte**)t;
        if ((nint)buffer != (nint)t + 4) {
            Free(buffer);
        }
    }
    /// <summary>
    /// Copies psz, including its terminating zero, into the wrapper's buffer, using the inline 128
    /// bytes when they are enough. Example: a 10-character string needs 11 bytes and stays inline,
    /// while a 200-character string needs 201 bytes and gets a heap buffer. A null psz leaves the
    /// wrapper holding null.
    /// </summary>
    static unsafe void AssignStringBuffer(ATL.CA2AEX_128* t, sbyte* psz) {
        if (psz == null) {
            *(void**)t = null;
        } else {
            var length = lstrlenA(psz) + 1;
            ReallocStringBuffer((sbyte**)t, length, (sbyte*)((nint)t + 4), 128);
            // The copy length equals the size of the buffer just prepared. CopyMemorySafe's result
            // is mapped as in MoveArrayElements.
            var result = CopyMemorySafe(*(void**)t, (uint)length, psz, (uint)length);
            if (result != 0 && result != 80) {
                if (result == 12) {
                    AtlThrow(-2147024882);
                }
                if (result == 12 || result == 22 || result == 34) {
                    AtlThrow(-2147024809);
                }
                AtlThrow(-2147467259);
            }
        }
    }
    static unsafe void OnAttachWindow(ATL.ap* t, HWND__* x) {
    }
    /// <summary>
    /// Chooses the buffer for nLength bytes: the fixed inline buffer when nLength fits
    /// nFixedBufferLength, otherwise heap memory. A null ppBuff, a negative length or a null fixed
    /// buffer raises E_INVALIDARG before anything changes.
    /// </summary>
    static unsafe void ReallocStringBuffer(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength) {
        if (ppBuff == null) {
            AtlThrow(-2147024809);
        }
        if (nLength < 0) {
            AtlThrow(-2147024809);
        }
        if (pszFixedBuffer == null) {
            AtlThrow(-2147024809);
        }
        var current = *ppBuff;
        // There are four cases. On the heap and still too large for the fixed buffer, _recalloc
        // resizes or moves the block. On the heap but now small enough, the heap block is freed
        // and the fixed buffer reused. On the fixed buffer and too large, calloc allocates a
        // zeroed heap block. On the fixed buffer and small enough, nothing changes. Example:
        // nLength 200 with fixed size 128 and the inline buffer in use calls calloc(200, 1).
        if (current != pszFixedBuffer) {
            if (nLength > nFixedBufferLength) {
                var reallocated = (sbyte*)_recalloc(current, (uint)nLength, 1);
                if (reallocated == null) {
                    AtlThrow(-2147024882);
                }
                *ppBuff = reallocated;
            } else {
                Free(current);
                *ppBuff = pszFixedBuffer;
            }
        } else if (nLength > nFixedBufferLength) {
            *ppBuff = (sbyte*)calloc((uint)nLength, 1);
        } else {
            *ppBuff = pszFixedBuffer;
        }
        // This catches a failed calloc from the third case, whose result is stored above without a
        // check. The other paths cannot leave null here.
        if (*ppBuff == null) {
            AtlThrow(-2147024882);
        }
    }
    /// <summary>
    /// Steps from one dialog item template to the next. The fixed header is 24 bytes in the
    /// extended form and 18 in the classic one. After it come the window class and title fields,
    /// then a creation-data count and that many bytes. The next item starts at the following 4-byte
    /// boundary.
    /// </summary>
    static unsafe DLGITEMTEMPLATE* GetDlgItemTemplate(DLGITEMTEMPLATE* pItem, int bDialogEx) {
        ushort* current;
        if (bDialogEx != 0) {
            current = (ushort*)((nint)pItem + 24);
        } else {
            current = (ushort*)((nint)pItem + 18);
        }
        // A first word of 65535 (0xFFFF) marks an ordinal, so that word and a 16-bit value, 4
        // bytes in all, are skipped. Otherwise the field is a zero-terminated UTF-16 string,
        // skipped up to and including its terminator. The title field below is handled the same
        // way.
        if (*current == 65535) {
            current = (ushort*)((nint)current + 4);
        } else {
            ushort value;
            do {
                value = *current;
                current = (ushort*)((nint)current + 2);
            } while (value != 0);
        }
        if (*current == 65535) {
            current = (ushort*)((nint)current + 4);
        } else {
            ushort value;
            do {
                value = *current;
                current = (ushort*)((nint)current + 2);
            } while (value != 0);
        }
        var extraLength = *current;
        current = (ushort*)((nint)current + 2);
        // For the classic layout, the code treats a nonzero count as including its own 2-byte
        // word, which has already been stepped over, so 2 is taken off.
        if (extraLength != 0 && bDialogEx == 0) {
            extraLength = (ushort)(extraLength - 2);
        }
        // Adding 3 and masking with -4 rounds up to the next multiple of 4. Example: an end
        // address ending in 0x1006 with no creation data becomes 0x1008, while 0x1008 stays
        // 0x1008.
        return (DLGITEMTEMPLATE*)((nint)current + extraLength + 3 & -4);
    }
    /// <summary>
    /// Converts the thread's last Win32 error into an HRESULT. Zero, and values whose top bit is
    /// already set, pass through unchanged. Other codes keep their low 16 bits under 0x80070000,
    /// the FACILITY_WIN32 failure prefix. Example: error 5 becomes 0x80070005.
    /// </summary>
    static int GetLastHResult() {
        var error = GetLastError();
        uint result;
        if ((int)error <= 0) {
            result = error;
        } else {
            result = (error & 65535) | 2147942400u;
        }
        return (int)result;
    }
    static unsafe int SetWindowPosWrapper(ATL.CWindow* t, HWND__* hWndInsertAfter, int x, int y, int cx, int cy, uint nFlags) {
        return SetWindowPos(*(HWND__**)t, hWndInsertAfter, x, y, cx, cy, nFlags);
    }
    static unsafe int SetWindowHelpWrapper(ATL.CWindow* t, uint dwContextHelpId) {
        return SetWindowContextHelpId(*(HWND__**)t, dwContextHelpId);
    }
    /// <summary>
    /// Stores the numeric menu or control id directly in the pointer-sized union, so the same field
    /// can be passed where a menu handle is expected.
    /// </summary>
    static unsafe ATL._U_MENUorID* SetMenuId(ATL._U_MENUorID* t, uint nID) {
        *(void**)t = (void*)nID;
        return t;
    }
    /// <summary>
    /// nSize 0 leaves a null BSTR. Otherwise SysAllocStringLen with a null source allocates nSize
    /// characters whose contents are not initialized, for the caller to fill. If allocation fails,
    /// the slot is left null and AtlThrow raises E_OUTOFMEMORY.
    /// </summary>
    static unsafe ATL.CComBSTR* ConstructBstr(ATL.CComBSTR* t, int nSize) {
        if (nSize == 0) {
            *(void**)t = null;
        } else {
            var bstr = SysAllocStringLen(null, (uint)nSize);
            *(void**)t = bstr;
            if (bstr == null) {
                AtlThrow(-2147024882);
            }
        }
        return t;
    }
    /// <summary>
    /// Wraps CopyMemorySafe with the same errno-to-HRESULT mapping as MoveArrayElements. Any
    /// failure is raised through AtlThrow, so a normal return means the copy happened.
    /// </summary>
    static unsafe void CopyMemoryChecked(void* _S1, uint _S1max, void* _S2, uint _N) {
        var result = CopyMemorySafe(_S1, _S1max, _S2, _N);
        if (result == 0 || result == 80) {
            return;
        }
        if (result == 12) {
            AtlThrow(-2147024882);
        }
        if (result == 12 || result == 22 || result == 34) {
            AtlThrow(-2147024809);
        }
        AtlThrow(-2147467259);
    }
    /// <summary>
    /// Walks a packed table of records, each laid out as a 2-byte id, a 2-byte message word, a
    /// 4-byte length and that many data bytes. On a matching id, it points *pData at the message
    /// word and returns the record size from there, which is length plus 6. A match whose message
    /// word is 888 returns 0 and leaves *pData untouched. A null table returns 0.
    /// </summary>
    static unsafe uint FindResourceData(uint dwID, byte* pInitData, byte** pData) {
        if (pInitData != null) {
            do {
                var id = *(ushort*)pInitData;
                pInitData = (byte*)((nint)pInitData + 2);
                var entry = pInitData;
                var message = *(ushort*)pInitData;
                pInitData = (byte*)((nint)pInitData + 2);
                var length = *(uint*)pInitData;
                if (id == dwID) {
                    if (message == 888) {
                        return 0;
                    }
                    *pData = entry;
                    return length + 6;
                }
                // Skips the 4-byte length field and the data bytes to reach the next record's id.
                // Example: a record with length 10 is passed over by moving 14 bytes from its
                // length field.
                pInitData = pInitData + length + 4;
            } while (pInitData != null);
        }
        return 0;
    }
    /// <summary>
    /// Finds the first item template after a dialog header, handling both the classic DLGTEMPLATE
    /// layout and the extended one.
    /// </summary>
    static unsafe DLGITEMTEMPLATE* GetDialogItemEnd(DLGTEMPLATE* pTemplate) {
        ushort* current;
        uint style;
        int isDialogEx;
        // The extended layout has 0xFFFF as its second word. In that case the style is at offset
        // 12 and the fixed part is 26 bytes, against offset 0 and 18 bytes for the classic layout.
        // The menu and class fields follow, each either an ordinal or a zero-terminated string;
        // the title below is always a string.
        if (*(ushort*)((nint)pTemplate + 2) == ushort.MaxValue) {
            isDialogEx = 1;
            current = (ushort*)((nint)pTemplate + 26);
            style = *(uint*)((nint)pTemplate + 12);
        } else {
            isDialogEx = 0;
            current = (ushort*)((nint)pTemplate + 18);
            style = *(uint*)pTemplate;
        }
        ushort value;
        if (*current == ushort.MaxValue) {
            current = (ushort*)((nint)current + 4);
        } else {
            do {
                value = *current;
                current = (ushort*)((nint)current + 2);
            } while (value != 0);
        }
        if (*current == ushort.MaxValue) {
            current = (ushort*)((nint)current + 4);
        } else {
            do {
                value = *current;
                current = (ushort*)((nint)current + 2);
            } while (value != 0);
        }
        do {
            value = *current;
            current = (ushort*)((nint)current + 2);
        } while (value != 0);
        // Style bit 64 is DS_SETFONT. When it is set, a point size follows, plus weight, italic
        // and charset fields in the extended layout (2 or 6 bytes in all), and then the font face
        // name.
        if ((style & 64) != 0) {
            current = (ushort*)((nint)current + ((isDialogEx != 0) ? 6 : 2));
            do {
                value = *current;
                current = (ushort*)((nint)current + 2);
            } while (value != 0);
        }
        // Rounds up to the 4-byte boundary where the first item template starts.
        return (DLGITEMTEMPLATE*)((nint)current + 3 & -4);
    }
    static unsafe void DestroyThunkWindow(ATL.CWndProcThunk* t) {
        var code = *(void**)((nint)t + 12);
        if (code != null) {
            FreeThunk(code);
        }
    }
    /// <summary>
    /// Float overload that widens to double, calls the CRT ceil and narrows the result back.
    /// Example: 2.1f gives 3.0f and -2.1f gives -2.0f.
    /// </summary>
    static float ceil(float _X) {
        return (float)ceil((double)_X);
    }
    /// <summary>
    /// Callbacks for CRcTopologyExample return S_OK without touching their arguments.
    /// SetUndoableFlagTopology below reports the command as undoable by writing 1, unlike the other
    /// commands here, which write 0.
    /// </summary>
    static unsafe int OnConnectionAdvise(CRcTopologyExample* t, _GUID con_id, IRsDataCache* pDataCache, tagVARIANT* pVtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnDataChanged(CRcTopologyExample* t, _GUID con_id, IRsDataCache* pDataCache, tagVARIANT* pvtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnConnectionData(CRcTopologyExample* t, _GUID con_id, tagVARIANT* pVtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnConnectionUnadvise(CRcTopologyExample* t, _GUID con_id, byte* pHandled) {
        return 0;
    }
    static unsafe int OnStart(CRcTopologyExample* t) {
        return 0;
    }
    static unsafe int OnPause(CRcTopologyExample* t) {
        return 0;
    }
    static unsafe int OnStop(CRcTopologyExample* t) {
        return 0;
    }
    static unsafe int SetUndoableFlagTopology(CRcTopologyExample* t, byte* isUndoable) {
        *isUndoable = (byte)1;
        return 0;
    }
    unsafe static IRsEventLogSession** GetEventLogSessionSlot(ATL.CComPtrBase_IRsEventLogSession* t) {
        return (IRsEventLogSession**)t;
    }
    unsafe static ATL._NoAddRefReleaseOnCComPtr_IRsEventLogSession* GetEventLogSession(ATL.CComPtrBase_IRsEventLogSession* t) {
        return *(ATL._NoAddRefReleaseOnCComPtr_IRsEventLogSession**)t;
    }
    /// <summary>
    /// Tests the held pointer by reading its first 4 bytes as an int, matching the 4-byte pointer
    /// layout used throughout this class.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe static bool IsEventLogSessionNull(ATL.CComPtrBase_IRsEventLogSession* t) {
        return *(int*)t == 0;
    }
    static unsafe IRsBaseNode* GetBaseNode(ATL.CComPtrBase_IRsBaseNode* t) {
        return *(IRsBaseNode**)t;
    }
    static unsafe ATL.iz* InitNullPointer(ATL.iz* t) {
        *(void**)t = null;
        return t;
    }
    unsafe static IRnPlaneControlSurface* GetPlaneControlSurface(ATL.CComPtrBase_IRnPlaneControlSurface* t) {
        return *(IRnPlaneControlSurface**)t;
    }
    unsafe static ATL.jb* InitNullPointer(ATL.jb* t) {
        *(void**)t = null;
        return t;
    }
    unsafe static IRsConnector** GetConnectorSlot(ATL.CComPtrBase_IRsConnector* t) {
        return (IRsConnector**)t;
    }
    /// <summary>
    /// Writes the VARIANT type tag at offset 0 and the 32-bit value at offset 8, where a VARIANT's
    /// data union starts. Earlier contents are overwritten without VariantClear, so this fits only
    /// a wrapper that holds nothing needing release.
    /// </summary>
    static unsafe ATL.CComVariant* SetVariantLong(ATL.CComVariant* t, uint nSrc) {
        *(ushort*)t = 19;
        *(uint*)((nint)t + 8) = nSrc;
        return t;
    }
    /// <summary>
    /// The callbacks and mesh-editing methods of CRnNurbsModifier all return S_OK. Of these,
    /// GetModifierFlags is the one that writes an output: rt_MESH_MOD_UPDATE into pFlags.
    /// </summary>
    static unsafe int OnDataChanged(CRnNurbsModifier* t, _GUID con_id, IRsDataCache* pDataCache, tagVARIANT* pvtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnConnectionData(CRnNurbsModifier* t, _GUID con_id, tagVARIANT* pVtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnConnectionUnadvise(CRnNurbsModifier* t, _GUID con_id, byte* pHandled) {
        return 0;
    }
    static unsafe int OnStart(CRnNurbsModifier* t) {
        return 0;
    }
    static unsafe int OnStop(CRnNurbsModifier* t) {
        return 0;
    }
    static unsafe int ModifyMesh(CRnNurbsModifier* t, IRdMesh* pMeshIn, IRdMesh** ppMeshOut) {
        return 0;
    }
    static unsafe int GetNeighborCount(CRnNurbsModifier* t, uint* pdwNbrs) {
        return 0;
    }
    static unsafe int GetPriority(CRnNurbsModifier* t, float* pfPriority) {
        return 0;
    }
    static unsafe int GetModifierFlags(CRnNurbsModifier* t, RtMeshModifierFlags* pFlags) {
        *pFlags = RtMeshModifierFlags.rt_MESH_MOD_UPDATE;
        return 0;
    }
    static unsafe int BeginEdit(CRnNurbsModifier* t, IRsEditor* pMeshEditor, IRcUndoRedoGroup* pUndoRedo) {
        return 0;
    }
    static unsafe int EndEdit(CRnNurbsModifier* t, IRsEditor* pMeshEditor, IRcUndoRedoGroup* pUndoRedo) {
        return 0;
    }
    static unsafe int CancelEdit(CRnNurbsModifier* t, IRsEditor* pMeshEditor, IRcUndoRedoGroup* pUndoRedo) {
        return 0;
    }
    static unsafe int GetMaxNeighborhood(CRnNurbsModifier* t, IRsNode* pNode, IRsNode* pMeshModifier, uint* pdwMaxNeighborhood) {
        return 0;
    }
    static unsafe int ApplyModifier(CRnNurbsModifier* t, IRsNode* pNode, IRsNode* pMeshModifier, IRdMeshSelection* pSelection, IRdMesh* pMeshIn, IRdMesh** ppMeshOut) {
        return 0;
    }
    static unsafe int UpdateSelection(CRnNurbsModifier* t, IRdMeshSelection* pSelection, IRdMesh* pMesh) {
        return 0;
    }
    static unsafe int GetEditableMeshNode(CRnNurbsModifier* t, IRsNode* pEncaps, IRsNode** ppEditableMeshNode) {
        return 0;
    }
    static unsafe int CreateEditableMeshNode(CRnNurbsModifier* t, IRsNode* pEncaps, IRsNode** ppEditableMeshNode) {
        return 0;
    }
    static unsafe int InvalidateNode(CRnNurbsModifier* t, IRsNode* pNode) {
        return 0;
    }
    static unsafe int FindMeshSource(CRnNurbsModifier* t, IRsNode* pStartNode, IRsNode** ppMeshSource) {
        return 0;
    }
    static unsafe int ValidateMesh(CRnNurbsModifier* t, IRdMesh* pMesh) {
        return 0;
    }
    /// <summary>
    /// Bounds-checked element access for the float vector. The element count is (last - first) / 4,
    /// taken from the pointers at 16 and 12, and an index at or beyond it goes to
    /// _invalid_parameter_noinfo. Example: with 5 floats, _Pos 5 fails the check, while _Pos 2
    /// returns first plus 8 bytes.
    /// </summary>
    static unsafe float* GetVectorItem(std.FloatVector* t, uint _Pos) {
        if (_Pos >= (uint)(*(int*)((nint)t + 16) - *(int*)((nint)t + 12) >> 2)) {
            _invalid_parameter_noinfo();
        }
        return (float*)(_Pos * 4 + *(uint*)((nint)t + 12));
    }
    /// <summary>
    /// Copy assignment for a table of float vector lists, whose elements are 24 bytes each.
    /// Self-assignment does nothing and an empty source clears the target. Example: a target
    /// holding 2 elements with room for 4, given a 3-element source, takes the middle path: 2
    /// elements are assigned over and 1 is built in unused space.
    /// </summary>
    static unsafe std.FloatVectorTable* AssignFloatVectorTable(std.FloatVectorTable* t, std.FloatVectorTable* _Right) {
        if (t != _Right) {
            var rightLast = *(std.FloatVectorList**)((nint)_Right + 16);
            var rightFirst = *(std.FloatVectorList**)((nint)_Right + 12);
            var count = (int)(((nint)rightLast - (nint)rightFirst) / 24);
            if (count == 0) {
                ClearVector(t);
            } else {
                var last = *(std.FloatVectorList**)((nint)t + 16);
                var first = *(std.FloatVectorList**)((nint)t + 12);
                var size = (int)(((nint)last - (nint)first) / 24);
                // The source fits within the live elements. Elements are assigned front to back,
                // the surplus tail from the returned position to the old last is destroyed, and
                // last is set to first plus count × 24.
                if ((uint)count <= (uint)size) {
                    var newLast = CopyVectorsForward(rightFirst, rightLast, first);
                    var category = default(_Nonscalar_ptr_iterator_tag);
                    DestroyVectorRange(newLast, *(std.FloatVectorList**)((nint)t + 16), (std.FloatVectorListAllocator*)((nint)t + 8), category);
                    *(std.FloatVectorList**)((nint)t + 16) = (std.FloatVectorList*)(((nint)(*(std.FloatVectorList**)((nint)_Right + 16)) - (nint)(*(std.FloatVectorList**)((nint)_Right + 12))) / 24 * 24 + (nint)(*(std.FloatVectorList**)((nint)t + 12)));
                } else {
                    int capacity;
                    if (first == null) {
                        capacity = 0;
                    } else {
                        capacity = (int)(((nint)(*(std.FloatVectorList**)((nint)t + 20)) - (nint)first) / 24);
                    }
                    // The source fits within capacity. The first size source elements are assigned
                    // over the live ones, and the rest are copy-built into raw memory starting at
                    // the old last.
                    if ((uint)count <= (uint)capacity) {
                        var sourceFirst = *(std.FloatVectorList**)((nint)_Right + 12);
                        var sourceMid = (std.FloatVectorList*)(size * 24 + (nint)sourceFirst);
                        CopyVectorsForward(sourceFirst, sourceMid, first);
                        *(std.FloatVectorList**)((nint)t + 16) = UninitializedCopyVectors(t, sourceMid, *(std.FloatVectorList**)((nint)_Right + 16), *(std.FloatVectorList**)((nint)t + 16));
                    } else {
                        // More room is needed. Every live element is destroyed and the block freed
                        // before ReserveVectorOfVectors allocates exactly the source count, with
                        // no spare growth. The whole source is then copy-built into the new block.
                        if (first != null) {
                            DestroyRange(t, first, last);
                            delete(*(void**)((nint)t + 12));
                        }
                        var newCount = (uint)(((nint)(*(std.FloatVectorList**)((nint)_Right + 16)) - (nint)(*(std.FloatVectorList**)((nint)_Right + 12))) / 24);
                        if (ReserveVectorOfVectors(t, newCount)) {
                            *(std.FloatVectorList**)((nint)t + 16) = UninitializedCopyVectors(t, *(std.FloatVectorList**)((nint)_Right + 12), *(std.FloatVectorList**)((nint)_Right + 16), *(std.FloatVectorList**)((nint)t + 12));
                        }
                    }
                }
            }
        }
        return t;
    }
    /// <summary>
    /// Uses the same bounds check as the float overload, but with a 24-byte stride, because each
    /// element is a whole vector object. Example: index 2 returns first plus 48.
    /// </summary>
    static unsafe std.FloatVectorList* GetVectorItem(std.FloatVectorTable* t, uint _Pos) {
        if (_Pos >= (uint)((*(int*)((nint)t + 16) - *(int*)((nint)t + 12)) / 24)) {
            _invalid_parameter_noinfo();
        }
        return (std.FloatVectorList*)((_Pos * 24) + *(uint*)((nint)t + 12));
    }
    static unsafe std.FloatVector* GetVectorItem(std.FloatVectorList* t, uint _Pos) {
        if (_Pos >= (uint)((*(int*)((nint)t + 16) - *(int*)((nint)t + 12)) / 24)) {
            _invalid_parameter_noinfo();
        }
        return (std.FloatVector*)((_Pos * 24) + *(uint*)((nint)t + 12));
    }
    static unsafe int* GetVectorItem(std.IntVector* t, uint _Pos) {
        if (_Pos >= (uint)(*(int*)((nint)t + 16) - *(int*)((nint)t + 12) >> 2)) {
            _invalid_parameter_noinfo();
        }
        return (int*)(_Pos * 4 + *(uint*)((nint)t + 12));
    }
    /// <summary>
    /// Calls AtlComPtrAssign, which takes a reference on the new pointer and releases the old one,
    /// only when the two pointers differ. Assigning a pointer to itself returns it without touching
    /// any reference count.
    /// </summary>
    static unsafe IRdMesh* AssignMeshPointer(ATL.CComPtr_IRdMesh* t, ATL.CComPtr_IRdMesh* lp) {
        var source = *(IRdMesh**)lp;
        var current = *(IRdMesh**)t;
        if (current != source) {
            return (IRdMesh*)AtlComPtrAssign((IUnknown**)t, (IUnknown*)source);
        }
        return current;
    }
    /// <summary>
    /// Distance between two iterators, in 4-byte elements. Both must refer to the same non-null
    /// container, whose proxy is stored at offset 0 of each; otherwise _invalid_parameter_noinfo is
    /// called. Example: positions 24 bytes apart give 6.
    /// </summary>
    static unsafe int ComputeVectorCount(std.jj* t, std.jm* _Right) {
        var container = *(void**)t;
        if (container == null || container != *(void**)_Right) {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)t + 4) - *(int*)((nint)_Right + 4) >> 2;
    }
    static unsafe void DeleteOwnedPointer(std.kj* t) {
        delete(*(void**)t);
    }
    static unsafe void DeleteOwnedPointer(std.kl* t) {
        delete(*(void**)t);
    }
    static unsafe void DeleteOwnedPointer(std.kn* t) {
        delete(*(void**)t);
    }
    /// <summary>
    /// Overwrites the first, last and end pointers with zero before allocating, so any previous
    /// buffer must already have been freed, as AssignFloatVector does. A zero capacity leaves the
    /// vector empty and returns false. Otherwise first and last point at the new block, and end
    /// lies capacity × 4 bytes beyond it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static unsafe bool ReserveFloatVector(std.FloatVector* t, uint _Capacity) {
        *(int*)((nint)t + 12) = 0;
        *(int*)((nint)t + 16) = 0;
        *(int*)((nint)t + 20) = 0;
        if (_Capacity == 0) {
            return false;
        }
        // 1073741823 is the largest count whose size in 4-byte elements still fits in 32 bits
        // (1073741823 × 4 = 4294967292). Larger requests go to FloatVectorTooLong instead of
        // allocating a wrapped size.
        if (1073741823u < _Capacity) {
            FloatVectorTooLong();
        }
        var buffer = Allocate((std.FloatAllocator*)((nint)t + 8), _Capacity);
        *(int*)((nint)t + 12) = (int)buffer;
        *(int*)((nint)t + 16) = (int)buffer;
        *(int*)((nint)t + 20) = (int)((nint)buffer + _Capacity * 4);
        return true;
    }
    /// <summary>
    /// Writes *_Val into _Count consecutive floats starting at _Ptr and returns the position just
    /// past them. Example: _Count 3 returns _Ptr plus 12 bytes, while _Count 0 writes nothing and
    /// returns _Ptr.
    /// </summary>
    static unsafe float* FillFloats(std.FloatVector* t, float* _Ptr, uint _Count, float* _Val) {
        var remaining = _Count;
        var current = _Ptr;
        if (0 < _Count) {
            do {
                *current = *_Val;
                remaining = remaining - 1;
                current = (float*)((nint)current + 4);
            } while (remaining > 0);
        }
        return (float*)((_Count * 4) + (nint)_Ptr);
    }
    /// <summary>
    /// Follows the same reservation rules as ReserveFloatVector, for 24-byte vector elements.
    /// 178956970 is the largest count whose 24-byte size fits in 32 bits, since 178956970 × 24 =
    /// 4294967280.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static unsafe bool ReserveVectorOfVectors(std.FloatVectorTable* t, uint _Capacity) {
        *(int*)((nint)t + 12) = 0;
        *(int*)((nint)t + 16) = 0;
        *(int*)((nint)t + 20) = 0;
        if (_Capacity == 0) {
            return false;
        }
        if (178956970u < _Capacity) {
            FloatVectorTableTooLong();
        }
        var buffer = Allocate((std.FloatVectorListAllocator*)((nint)t + 8), _Capacity);
        *(int*)((nint)t + 12) = (int)buffer;
        *(int*)((nint)t + 16) = (int)buffer;
        *(int*)((nint)t + 20) = (int)((nint)buffer + _Capacity * 24);
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    static unsafe bool ReserveVectorOfVectors(std.FloatVectorList* t, uint _Capacity) {
        *(int*)((nint)t + 12) = 0;
        *(int*)((nint)t + 16) = 0;
        *(int*)((nint)t + 20) = 0;
        if (_Capacity == 0) {
            return false;
        }
        if (178956970u < _Capacity) {
            FloatVectorListTooLong();
        }
        var buffer = Allocate((std.FloatVectorAllocator*)((nint)t + 8), _Capacity);
        *(int*)((nint)t + 12) = (int)buffer;
        *(int*)((nint)t + 16) = (int)buffer;
        *(int*)((nint)t + 20) = (int)((nint)buffer + _Capacity * 24);
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    static unsafe bool ReserveUintVector(std.UintVector* t, uint _Capacity) {
        *(int*)((nint)t + 12) = 0;
        *(int*)((nint)t + 16) = 0;
        *(int*)((nint)t + 20) = 0;
        if (_Capacity == 0) {
            return false;
        }
        if (1073741823u < _Capacity) {
            UintVectorTooLong();
        }
        var buffer = Allocate((std.UintAllocator*)((nint)t + 8), _Capacity);
        *(int*)((nint)t + 12) = (int)buffer;
        *(int*)((nint)t + 16) = (int)buffer;
        *(int*)((nint)t + 20) = (int)((nint)buffer + _Capacity * 4);
        return true;
    }
    /// <summary>
    /// Uses the same release pattern as DestroyVector for the float vector: free the buffer if
    /// present and zero the three pointers, so the vector reads as empty.
    /// </summary>
    static unsafe void ReleaseUintBuffer(std.UintVector* t) {
        var first = *(void**)((nint)t + 12);
        if (first != null) {
            delete(first);
        }
        *(int*)((nint)t + 12) = 0;
        *(int*)((nint)t + 16) = 0;
        *(int*)((nint)t + 20) = 0;
    }
    static unsafe uint* FillUints(std.UintVector* t, uint* _Ptr, uint _Count, uint* _Val) {
        var remaining = _Count;
        var current = _Ptr;
        if (0 < _Count) {
            do {
                *current = *_Val;
                remaining = remaining - 1;
                current = (uint*)((nint)current + 4);
            } while (remaining > 0);
        }
        return (uint*)((_Count * 4) + (nint)_Ptr);
    }
    static unsafe void DeallocateBlock(std.UintAllocator* t, uint* _Ptr, uint _Count) {
        delete(_Ptr);
    }
    static unsafe void DeallocateBlock(std.VertexSelectionWeightAllocator* t, RtVertexSelectionWeight* _Ptr, uint _Count) {
        delete(_Ptr);
    }
    static unsafe void DeallocateBlock(std.PointAllocator* t, tagRtPoint* _Ptr, uint _Count) {
        delete(_Ptr);
    }
    static unsafe int* FillInts(std.IntVector* t, int* _Ptr, uint _Count, int* _Val) {
        var remaining = _Count;
        var current = _Ptr;
        if (0 < _Count) {
            do {
                *current = *_Val;
                remaining = remaining - 1;
                current = (int*)((nint)current + 4);
            } while (remaining > 0);
        }
        return (int*)((_Count * 4) + (nint)_Ptr);
    }
    /// <summary>
    /// Builds an iterator that holds the vector's container proxy from offset 0 and its first
    /// pointer. first must not lie beyond last, otherwise _invalid_parameter_noinfo is called. The
    /// iterator is set to null before the check, so it never holds a stale value.
    /// </summary>
    static unsafe std.FloatVectorIterator* GetBeginIterator(std.FloatVector* t, std.FloatVectorIterator* x) {
        void* first = *(void**)((nint)t + 12);
        *(void**)x = null;
        if (!((nuint)(nint)first <= (uint)(*(int*)((nint)t + 16)))) {
            _invalid_parameter_noinfo();
        }
        *(void**)x = *(void**)t;
        *(void**)((nint)x + 4) = first;
        return x;
    }
    static unsafe std.FloatVectorIterator* GetEndIterator(std.FloatVector* t, std.FloatVectorIterator* x) {
        void* last = *(void**)((nint)t + 16);
        *(void**)x = null;
        if (!((uint)(*(int*)((nint)t + 12)) <= (nuint)(nint)last)) {
            _invalid_parameter_noinfo();
        }
        *(void**)x = *(void**)t;
        *(void**)((nint)x + 4) = last;
        return x;
    }
    /// <summary>
    /// Assigns elements front to back, each through AssignFloatVectorList, and returns _Dest
    /// advanced by the same number of elements. Working forward is correct when the destination
    /// starts at or before the source.
    /// </summary>
    static unsafe std.FloatVectorList* CopyVectorsForward(std.FloatVectorList* _First, std.FloatVectorList* _Last, std.FloatVectorList* _Dest) {
        var result = (std.FloatVectorList*)(((nint)_Last - (nint)_First) / 24 * 24 + (nint)_Dest);
        var current = _First;
        if (_First != _Last) {
            var offset = (nint)_Dest - (nint)_First;
            do {
                AssignFloatVectorList((std.FloatVectorList*)(offset + (nint)current), current);
                current = (std.FloatVectorList*)((nint)current + 24);
            } while (current != _Last);
        }
        return result;
    }
    /// <summary>
    /// Copies floats with memmove_s, which handles overlapping ranges, and returns the end of the
    /// written range. Example: 3 floats copied to p return p plus 12.
    /// </summary>
    static unsafe float* CopyFloatsForward(float* _First, float* _Last, float* _Dest) {
        var byteCount = (int)((nint)_Last - (nint)_First >> 2) * 4;
        var end = byteCount + (int)(nint)_Dest;
        if ((nint)_Last - (nint)_First >> 2 > 0) {
            memmove_s(_Dest, (uint)byteCount, _First, (uint)byteCount);
        }
        return (float*)end;
    }
    static unsafe float* CopyFloatsTo(std.FloatVector* t, float* _First, float* _Last, float* _Ptr) {
        var byteCount = (int)((uint)((int)((nint)_Last - (nint)_First) >> 2) * 4);
        var end = byteCount + (int)(nint)_Ptr;
        if ((uint)((int)((nint)_Last - (nint)_First) >> 2) > 0) {
            memmove_s(_Ptr, (uint)byteCount, _First, (uint)byteCount);
        }
        return (float*)end;
    }
    /// <summary>
    /// Copies the range so that it ends at _Dest, and returns where it now starts. Example: 3
    /// floats with _Dest at p plus 20 land from p plus 8 to p plus 20, and p plus 8 is returned.
    /// </summary>
    static unsafe float* MoveFloatsBackward(float* _First, float* _Last, float* _Dest) {
        var byteCount = (int)((nint)_Last - (nint)_First >> 2) * 4;
        var start = (float*)((nint)_Dest - byteCount);
        if ((nint)_Last - (nint)_First >> 2 > 0) {
            memmove_s(start, (uint)byteCount, _First, (uint)byteCount);
        }
        return start;
    }
    /// <summary>
    /// Assigns elements from the back, so that a destination overlapping the source on its right
    /// side is read before it is overwritten. It returns _Dest minus count × 24, the new start. The
    /// loop exits after assigning the element at _First.
    /// </summary>
    static unsafe std.FloatVector* CopyVectorsBackward(std.FloatVector* _First, std.FloatVector* _Last, std.FloatVector* _Dest) {
        std.FloatVector* current;
        var result = (std.FloatVector*)((nint)_Dest - (((nint)_Last - (nint)_First) / 24 * 24));
        var source = _Last;
        if (source != _First) {
            var offset = (std.FloatVector*)((nint)_Dest - (nint)_Last);
            do {
                source = (std.FloatVector*)((nint)source - 24);
                current = source;
                AssignFloatVector((std.FloatVector*)((nint)offset + (nint)source), current);
            } while (current != _First);
        }
        return result;
    }
    static unsafe int* CopyIntsTo(std.IntVector* t, int* _First, int* _Last, int* _Ptr) {
        var byteCount = (int)((uint)((int)((nint)_Last - (nint)_First) >> 2) * 4);
        var end = byteCount + (int)(nint)_Ptr;
        if ((uint)((int)((nint)_Last - (nint)_First) >> 2) > 0) {
            memmove_s(_Ptr, (uint)byteCount, _First, (uint)byteCount);
        }
        return (int*)end;
    }
    static unsafe int* MoveIntsBackward(int* _First, int* _Last, int* _Dest) {
        var byteCount = (int)((nint)_Last - (nint)_First >> 2) * 4;
        var start = (int*)((nint)_Dest - byteCount);
        if ((nint)_Last - (nint)_First >> 2 > 0) {
            memmove_s(start, (uint)byteCount, _First, (uint)byteCount);
        }
        return (int*)start;
    }
    static unsafe uint* CopyUintsTo(std.UintVector* t, uint* _First, uint* _Last, uint* _Ptr) {
        var byteCount = (int)((uint)((int)((nint)_Last - (nint)_First) >> 2) * 4);
        var end = byteCount + (int)(nint)_Ptr;
        if ((uint)((int)((nint)_Last - (nint)_First) >> 2) > 0) {
            memmove_s(_Ptr, (uint)byteCount, _First, (uint)byteCount);
        }
        return (uint*)end;
    }
    static unsafe uint* MoveUintsBackward(uint* _First, uint* _Last, uint* _Dest) {
        var byteCount = (int)((nint)_Last - (nint)_First >> 2) * 4;
        var start = (uint*)((nint)_Dest - byteCount);
        if ((nint)_Last - (nint)_First >> 2 > 0) {
            memmove_s(start, (uint)byteCount, _First, (uint)byteCount);
        }
        return (uint*)start;
    }
    /// <summary>
    /// Copy assignment for a float vector, with the same three cases as AssignFloatVectorTable but
    /// using raw float copies and no element destruction. Example: a target with 4 live floats
    /// given a 2-float source keeps its buffer, copies 2 floats and moves last back to first plus 8
    /// bytes.
    /// </summary>
    static unsafe std.FloatVector* AssignFloatVector(std.FloatVector* t, std.FloatVector* _Right) {
        if (t != _Right) {
            var rightLast = *(float**)((nint)_Right + 16);
            var rightFirst = *(float**)((nint)_Right + 12);
            var count = (int)((nint)rightLast - (nint)rightFirst >> 2);
            if (count == 0) {
                ClearVector(t);
            } else {
                var first = *(float**)((nint)t + 12);
                var size = (int)((nint)(*(float**)((nint)t + 16)) - (nint)first >> 2);
                if ((uint)count <= (uint)size) {
                    CopyFloatsForward(rightFirst, rightLast, first);
                    *(float**)((nint)t + 16) = (float*)(((nint)(*(float**)((nint)_Right + 16)) - (nint)(*(float**)((nint)_Right + 12)) >> 2) * 4 + (nint)(*(float**)((nint)t + 12)));
                } else {
                    int capacity;
                    if (first == null) {
                        capacity = 0;
                    } else {
                        capacity = (int)((nint)(*(float**)((nint)t + 20)) - (nint)first >> 2);
                    }
                    // The source fits within capacity. The size live floats are copied over first,
                    // then the remaining source floats are appended starting at the old last.
                    if ((uint)count <= (uint)capacity) {
                        var sourceFirst = *(float**)((nint)_Right + 12);
                        var sourceMid = (float*)(size * 4 + (nint)sourceFirst);
                        CopyFloatsForward(sourceFirst, sourceMid, first);
                        *(float**)((nint)t + 16) = UninitializedCopyFloats(t, sourceMid, *(float**)((nint)_Right + 16), *(float**)((nint)t + 16));
                    } else {
                        // Capacity is too small. The old block is freed before ReserveFloatVector
                        // allocates exactly the source count, because that method overwrites the
                        // pointers without freeing them.
                        if (first != null) {
                            delete(first);
                        }
                        var newCount = (uint)((nint)(*(float**)((nint)_Right + 16)) - (nint)(*(float**)((nint)_Right + 12)) >> 2);
                        if (ReserveFloatVector(t, newCount)) {
                            *(float**)((nint)t + 16) = UninitializedCopyFloats(t, *(float**)((nint)_Right + 12), *(float**)((nint)_Right + 16), *(float**)((nint)t + 12));
                        }
                    }
                }
            }
        }
        return t;
    }
    /// <summary>
    /// Copy-constructs a vector in the raw slot at _Ptr; a null _Ptr is treated as done without
    /// constructing anything. If CopyConstructVector throws, the finally sees constructed still
    /// false and calls the two-pointer delete overload before the exception leaves.
    /// </summary>
    static unsafe void ConstructElement(std.FloatVectorListAllocator* t, std.FloatVectorList* _Ptr, std.FloatVectorList* _Val) {
        var target = _Ptr;
        void* place = _Ptr;
        var constructed = false;
        try {
            if (_Ptr == null) {
                constructed = true;
            } else {
                CopyConstructVector(_Ptr, _Val);
                constructed = true;
            }
        }
        finally {
            if (!constructed) {
                delete(target, place);
            }
        }
    }
    static unsafe void ConstructElement(std.FloatVectorAllocator* t, std.FloatVector* _Ptr, std.FloatVector* _Val) {
        var target = _Ptr;
        void* place = _Ptr;
        var constructed = false;
        try {
            if (_Ptr == null) {
                constructed = true;
            } else {
                CopyConstructVector(_Ptr, _Val);
                constructed = true;
            }
        }
        finally {
            if (!constructed) {
                delete(target, place);
            }
        }
    }
    /// <summary>
    /// Three-way partition of [_First, _Last). It picks a pivot with MedianOfNineUint, then
    /// rearranges the range so that smaller values come first, a run equal to the pivot follows,
    /// and larger values end the range. The run's bounds are stored in the pair at t, so the caller
    /// recurses only on the parts before and after it. Equality is tested as neither value being
    /// less than the other.
    /// </summary>
    static unsafe std.UintPointerPair* PartitionUint(std.UintPointerPair* t, uint* _First, uint* _Last) {
        var mid = (uint*)(((nint)_Last - (nint)_First >> 2) / 2 * 4 + (nint)_First);
        MedianOfNineUint(_First, mid, (uint*)((nint)_Last - 4));
        var pivotFirst = mid;
        var pivotLast = (uint*)((nint)mid + 4);
        // Widens the initial one-element pivot run over equal neighbours on both sides before
        // scanning, so runs of duplicates are gathered without swaps.
        while (_First < pivotFirst) {
            var before = *(pivotFirst - 1);
            var current = *pivotFirst;
            if (before < current || current < before) {
                break;
            }
            pivotFirst = pivotFirst - 1;
        }
        if (pivotLast < _Last) {
            var pivot = *pivotFirst;
            while (pivotLast < _Last) {
                var value = *pivotLast;
                if (value < pivot || pivot < value) {
                    break;
                }
                pivotLast = pivotLast + 1;
            }
        }
        var greaterFirst = pivotLast;
        var greaterLast = pivotFirst;
        while (true) {
            // Scans right from the run. Values greater than the pivot stay in place, equal ones
            // are swapped onto the run's end, and a smaller value stops the scan as misplaced.
            for (; greaterFirst < _Last; greaterFirst = greaterFirst + 1) {
                var value = *greaterFirst;
                var pivot = *pivotFirst;
                if (pivot < value) {
                    continue;
                }
                if (value < pivot) {
                    break;
                }
                var slot = pivotLast;
                pivotLast = pivotLast + 1;
                if (slot != greaterFirst) {
                    var swapped = *slot;
                    *slot = value;
                    *greaterFirst = swapped;
                }
            }
            // Scans left from the run. Smaller values stay, equal ones are swapped onto the run's
            // front, and a greater value stops the scan as misplaced.
            for (; _First < greaterLast; greaterLast = greaterLast - 1) {
                var candidate = greaterLast - 1;
                var value = *candidate;
                var pivot = *pivotFirst;
                if (value < pivot) {
                    continue;
                }
                if (pivot < value) {
                    break;
                }
                pivotFirst = pivotFirst - 1;
                if (pivotFirst != candidate) {
                    var swapped = *pivotFirst;
                    *pivotFirst = *candidate;
                    *candidate = swapped;
                }
            }
            // The left side is exhausted. If the right side is too, partitioning is complete.
            // Otherwise the smaller value found on the right is moved left by two swaps that shift
            // the equal run one place right and drop the value into the old run start.
            if (greaterLast == _First) {
                if (greaterFirst == _Last) {
                    break;
                }
                if (pivotLast != greaterFirst && pivotFirst != pivotLast) {
                    var swapped = *pivotFirst;
                    *pivotFirst = *pivotLast;
                    *pivotLast = swapped;
                }
                pivotLast = pivotLast + 1;
                var source = greaterFirst;
                var destination = pivotFirst;
                pivotFirst = pivotFirst + 1;
                greaterFirst = greaterFirst + 1;
                if (destination != source) {
                    var swapped = *destination;
                    *destination = *source;
                    *source = swapped;
                }
            } else if (greaterFirst == _Last) {
                // The right side is exhausted. The greater value found on the left is moved right
                // by two swaps that shift the equal run one place left and put the value just
                // after it.
                greaterLast = greaterLast - 1;
                pivotFirst = pivotFirst - 1;
                if (greaterLast != pivotFirst) {
                    var swapped = *greaterLast;
                    *greaterLast = *pivotFirst;
                    *pivotFirst = swapped;
                }
                pivotLast = pivotLast - 1;
                if (pivotFirst != pivotLast) {
                    var swapped = *pivotFirst;
                    *pivotFirst = *pivotLast;
                    *pivotLast = swapped;
                }
            } else {
                // Both scans stopped, so the smaller value on the right and the greater value on
                // the left swap places, and both scans continue.
                greaterLast = greaterLast - 1;
                if (greaterFirst != greaterLast) {
                    var swapped = *greaterFirst;
                    *greaterFirst = *greaterLast;
                    *greaterLast = swapped;
                }
                greaterFirst = greaterFirst + 1;
            }
        }
        *(uint**)t = pivotFirst;
        *(uint**)((nint)t + 4) = pivotLast;
        return t;
    }
    /// <summary>
    /// Arranges the range into a max-heap by sifting each parent, from the last one back to the
    /// root; afterwards _First holds the largest value. Example: 6 elements sift holes 2, 1 and 0.
    /// Ranges of 0 or 1 element are left as they are.
    /// </summary>
    static unsafe void HeapSortUint(uint* _First, uint* _Last) {
        var count = (int)((nint)_Last - (nint)_First >> 2);
        if (1 < count) {
            var bottom = count;
            var hole = bottom / 2;
            if (0 < hole) {
                do {
                    hole = hole - 1;
                    SiftDownUint(_First, hole, bottom, _First[hole]);
                } while (hole > 0);
            }
        }
    }
    static unsafe float* UninitializedCopyFloats(std.FloatVector* t, float* _First, float* _Last, float* _Ptr) {
        var byteCount = (int)((uint)((int)((nint)_Last - (nint)_First) >> 2) * 4);
        var end = byteCount + (int)(nint)_Ptr;
        if ((uint)((int)((nint)_Last - (nint)_First) >> 2) > 0) {
            memmove_s(_Ptr, (uint)byteCount, _First, (uint)byteCount);
        }
        return (float*)end;
    }
    static unsafe std.FloatVectorList* AssignFloatVectorList(std.FloatVectorList* t, std.FloatVectorList* _Right) {
        if (t != _Right) {
            var rightLast = *(std.FloatVector**)((nint)_Right + 16);
            var rightFirst = *(std.FloatVector**)((nint)_Right + 12);
            var count = (int)(((nint)rightLast - (nint)rightFirst) / 24);
            if (count == 0) {
                ClearVector(t);
            } else {
                var last = *(std.FloatVector**)((nint)t + 16);
                var first = *(std.FloatVector**)((nint)t + 12);
                var size = (int)(((nint)last - (nint)first) / 24);
                if ((uint)count <= (uint)size) {
                    var newLast = CopyVectorsForward(rightFirst, rightLast, first);
                    var category = default(_Nonscalar_ptr_iterator_tag);
                    DestroyVectorRange(newLast, *(std.FloatVector**)((nint)t + 16), (std.FloatVectorAllocator*)((nint)t + 8), category);
                    *(std.FloatVector**)((nint)t + 16) = (std.FloatVector*)(((nint)(*(std.FloatVector**)((nint)_Right + 16)) - (nint)(*(std.FloatVector**)((nint)_Right + 12))) / 24 * 24 + (nint)(*(std.FloatVector**)((nint)t + 12)));
                } else {
                    int capacity;
                    if (first == null) {
                        capacity = 0;
                    } else {
                        capacity = (int)(((nint)(*(std.FloatVector**)((nint)t + 20)) - (nint)first) / 24);
                    }
                    if ((uint)count <= (uint)capacity) {
                        var sourceFirst = *(std.FloatVector**)((nint)_Right + 12);
                        var sourceMid = (std.FloatVector*)(size * 24 + (nint)sourceFirst);
                        CopyVectorsForward(sourceFirst, sourceMid, first);
                        *(std.FloatVector**)((nint)t + 16) = UninitializedCopyVectors(t, sourceMid, *(std.FloatVector**)((nint)_Right + 16), *(std.FloatVector**)((nint)t + 16));
                    } else {
                        if (first != null) {
                            DestroyRange(t, first, last);
                            delete(*(void**)((nint)t + 12));
                        }
                        var newCount = (uint)(((nint)(*(std.FloatVector**)((nint)_Right + 16)) - (nint)(*(std.FloatVector**)((nint)_Right + 12))) / 24);
                        if (ReserveVectorOfVectors(t, newCount)) {
                            *(std.FloatVector**)((nint)t + 16) = UninitializedCopyVectors(t, *(std.FloatVector**)((nint)_Right + 12), *(std.FloatVector**)((nint)_Right + 16), *(std.FloatVector**)((nint)t + 12));
                        }
                    }
                }
            }
        }
        return t;
    }
    static unsafe std.FloatVectorListIterator* GetBeginIterator(std.FloatVectorList* t, std.FloatVectorListIterator* x) {
        void* first = *(void**)((nint)t + 12);
        *(void**)x = null;
        if (!((nuint)(nint)first <= (uint)(*(int*)((nint)t + 16)))) {
            _invalid_parameter_noinfo();
        }
        *(void**)x = *(void**)t;
        *(void**)((nint)x + 4) = first;
        return x;
    }
    static unsafe std.FloatVectorListIterator* GetEndIterator(std.FloatVectorList* t, std.FloatVectorListIterator* x) {
        void* last = *(void**)((nint)t + 16);
        *(void**)x = null;
        if (!((uint)(*(int*)((nint)t + 12)) <= (nuint)(nint)last)) {
            _invalid_parameter_noinfo();
        }
        *(void**)x = *(void**)t;
        *(void**)((nint)x + 4) = last;
        return x;
    }
    /// <summary>
    /// Puts a pivot estimate into *_Mid. _Last is the final element itself, not one past it, so
    /// count is one less than the number of elements. Above 40, three spread triples are ordered
    /// with step (count + 1) / 8, then their middles are ordered. Example: 81 elements give count
    /// 80 and step 10, using offsets 0, 10, 20 and 60, 70, 80 plus the triple around _Mid. Smaller
    /// ranges use a plain median of three.
    /// </summary>
    static unsafe void MedianOfNineUint(uint* _First, uint* _Mid, uint* _Last) {
        var count = (int)((nint)_Last - (nint)_First >> 2);
        if (40 < count) {
            var step = (uint)((count + 1) / 8);
            var firstMid = _First + step;
            MedianOfThreeUint(_First, firstMid, _First + step * 2);
            MedianOfThreeUint(_Mid - step, _Mid, _Mid + step);
            var lastMid = _Last - step;
            MedianOfThreeUint(_Last - step * 2, lastMid, _Last);
            MedianOfThreeUint(firstMid, _Mid, lastMid);
        } else {
            MedianOfThreeUint(_First, _Mid, _Last);
        }
    }
    /// <summary>
    /// Insertion sort over [_First, _Last). A value smaller than the first element goes to the
    /// front after the whole sorted prefix is shifted right by one with memmove_s. Otherwise it
    /// slides left past larger values, and because the first case has already placed a
    /// smaller-or-equal value at the front, that inner loop needs no bounds check. Example: [3, 5,
    /// 1] becomes [1, 3, 5].
    /// </summary>
    static unsafe void InsertionSortUint(uint* _First, uint* _Last, uint* tag) {
        if (_First != _Last) {
            var next = _First + 1;
            if (next != _Last) {
                do {
                    var hole = next;
                    var value = *next;
                    if (value < *_First) {
                        var count = (int)(next - _First);
                        if (count > 0) {
                            var byteCount = (uint)(count * 4);
                            memmove_s(_First + 1, byteCount, _First, byteCount);
                        }
                        *_First = value;
                    } else {
                        var previous = next - 1;
                        var previousValue = *previous;
                        if (value < previousValue) {
                            do {
                                *hole = previousValue;
                                hole = previous;
                                previous = previous - 1;
                                previousValue = *previous;
                            } while (value < previousValue);
                        }
                        *hole = value;
                    }
                    next = next + 1;
                } while (next != _Last);
            }
        }
    }
    static unsafe std.FloatVector* CopyVectorsForward(std.FloatVector* _First, std.FloatVector* _Last, std.FloatVector* _Dest) {
        var result = (std.FloatVector*)(((nint)_Last - (nint)_First) / 24 * 24 + (nint)_Dest);
        var current = _First;
        if (current != _Last) {
            var offset = (nint)_Dest - (nint)_First;
            do {
                AssignFloatVector((std.FloatVector*)(offset + (nint)current), current);
                current = (std.FloatVector*)((nint)current + 24);
            } while (current != _Last);
        }
        return result;
    }
    /// <summary>
    /// Orders three elements so that *_First &lt;= *_Mid &lt;= *_Last, using at most three swaps.
    /// The pointer checks skip swapping an element with itself when two arguments name the same
    /// slot.
    /// </summary>
    static unsafe void MedianOfThreeUint(uint* _First, uint* _Mid, uint* _Last) {
        var midValue = *_Mid;
        var firstValue = *_First;
        if (midValue < firstValue && _Mid != _First) {
            *_Mid = firstValue;
            *_First = midValue;
        }
        var lastValue = *_Last;
        midValue = *_Mid;
        if (lastValue < midValue && _Last != _Mid) {
            *_Last = midValue;
            *_Mid = lastValue;
        }
        midValue = *_Mid;
        firstValue = *_First;
        if (midValue < firstValue && _Mid != _First) {
            *_Mid = firstValue;
            *_First = midValue;
        }
    }
    /// <summary>
    /// Sifts _Val into the heap from _Hole. The hole first moves all the way down along the larger
    /// child, then _Val is pushed back up past smaller parents, stopping at top, the starting hole.
    /// Example: [1, 9, 7] from hole 0 with _Val 1 moves 9 to the root, and the upward pass stops at
    /// once, leaving [9, 1, 7].
    /// </summary>
    static unsafe void SiftDownUint(uint* _First, int _Hole, int _Bottom, uint _Val) {
        var top = _Hole;
        var child = _Hole * 2 + 2;
        while (child < _Bottom) {
            // child starts at the right child, 2 × hole + 2. It steps to the left sibling only
            // when the right one is strictly smaller, so ties keep the right child.
            if (_First[child] < _First[child - 1]) {
                child = child - 1;
            }
            _First[_Hole] = _First[child];
            _Hole = child;
            child = child * 2 + 2;
        }
        // When child equals _Bottom, the hole has only a left child, at _Bottom - 1, which is
        // moved up as the last step down.
        if (child == _Bottom) {
            _First[_Hole] = _First[_Bottom - 1];
            _Hole = _Bottom - 1;
        }
        var hole = _Hole;
        var parent = (_Hole - 1) / 2;
        while (top < hole) {
            var parentValue = _First[parent];
            if (parentValue >= _Val) {
                break;
            }
            _First[hole] = parentValue;
            hole = parent;
            parent = (parent - 1) / 2;
        }
        _First[hole] = _Val;
    }
    static unsafe void delete(void* ptr, void* place) {
    }
    static unsafe int OnDataChanged(CRnPlaneControlSurface* t, _GUID con_id, IRsDataCache* pDataCache, tagVARIANT* pvtData, byte* pHandled) {
        return 0;
    }
    static unsafe int OnConnectionUnadvise(CRnPlaneControlSurface* t, _GUID con_id, byte* pHandled) {
        return 0;
    }
    static unsafe int OnStart(CRnPlaneControlSurface* t) {
        return 0;
    }
    static unsafe int OnStop(CRnPlaneControlSurface* t) {
        return 0;
    }
    /// <summary>
    /// Moves the VARIANT into *pDest. A null destination returns E_POINTER, and a failing
    /// VariantClear of the destination is returned without copying. After the 16 raw bytes are
    /// copied, the source's type word is set to 0 (VT_EMPTY), so only the destination owns any
    /// string or interface inside, and later cleanup of the source releases nothing.
    /// </summary>
    static unsafe int CopyVariantTo(ATL.CComVariant* t, tagVARIANT* pDest) {
        if (pDest == null) {
            return -2147467261;
        }
        // The destination is cleared first, so whatever it held is released before the raw copy
        // overwrites it.
        var hr = VariantClear(pDest);
        if (hr >= 0) {
            var result = CopyMemorySafe(pDest, 16, t, 16);
            if (result == 12) {
                AtlThrow(-2147024882);
            }
            if (result == 12 || result == 22 || result == 34) {
                AtlThrow(-2147024809);
            }
            if (result == 0 || result == 80 || result == 12 || result == 22 || result == 34) {
                *(ushort*)t = 0;
                hr = 0;
            } else {
                AtlThrow(-2147467259);
            }
        }
        return hr;
    }
}
