// The native types that Module1 uses through pointers, laid out for 32-bit pointers.
// Only the sizes matter to the managed code; the fields are read and written by offset.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
[assembly: InternalsVisibleTo("Tests")]
[assembly: InternalsVisibleTo("Example")]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct gcroot { }
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
struct exception { }
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
struct logic_error { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
struct _s__ThrowInfo { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct HMENU__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct HRSRC__ { }
[StructLayout(LayoutKind.Sequential, Size = 18)]
[NativeCppClass]
struct DLGTEMPLATE { }
[StructLayout(LayoutKind.Sequential, Size = 18)]
[NativeCppClass]
struct DLGITEMTEMPLATE { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
struct RtVertexSelectionWeight { }
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
struct tagRtPoint { }
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
struct _Nonscalar_ptr_iterator_tag { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IErrorInfo { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRegistrar { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IStream { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct ITypeLib { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRcUndoRedoGroup { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRdMesh { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRdMeshSelection { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRnEncapsulator { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRnPlaneControlSurface { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRsBaseNode { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRsConnector { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRsDataCache { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRsDataObject { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRsEditor { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRsEventLogSession { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
struct IRsNode { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
struct CRpNurbsPlugin { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
struct CRcApOpenToolbar { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
struct CRcLoadNurbsDialogCmd { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
struct CRcTopologyExample { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
struct CRnNurbsModifier { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
struct CRnPlaneControlSurface { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
struct CRsCmdFactory { }
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
struct CRsDoFactory { }
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
struct CRsNodeFactory { }
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
struct CRsNurbsPluginModule { }
[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
struct Catldlg { }
enum tagSYSKIND { }
enum RtMeshModifierFlags { rt_MESH_MOD_UPDATE = 1 }
enum __enative_startup_state { __uninitialized, __initializing, __initialized }
namespace ATL {
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    struct CAtlModule { }
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    struct CComAutoDeleteCriticalSection { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CComBSTR { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    struct CComCriticalSection { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CComVariant { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CWndProcThunk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct _ATL_CATMAP_ENTRY { }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    struct _ATL_COM_MODULE70 { }
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    struct _ATL_INTMAP_ENTRY { }
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    [NativeCppClass]
    struct _ATL_MODULE70 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct _ATL_REGMAP_ENTRY { }
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    [NativeCppClass]
    struct _ATL_WIN_MODULE70 { }
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    struct _AtlCreateWndData { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct _U_MENUorID { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    struct CWindowImplRoot_CWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct ap { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct ay { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct az { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CComPtrBase_IRsNode { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CComPtrBase_IRsEventLogSession { }
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    [NativeCppClass]
    struct CA2AEX_128 { }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    struct CComObjectRootEx_CComMultiThreadModel { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct dd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CComPtrBase_IRnEncapsulator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct _NoAddRefReleaseOnCComPtr_IRnEncapsulator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CComPtrBase_IRsBaseNode { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct _NoAddRefReleaseOnCComPtr_IRsBaseNode { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct ev { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct ew { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct ex { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CAtlArray_E { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct ez { }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    struct fh { }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    struct fi { }
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    struct fj { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CAtlArray_A { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct fw { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct fx { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct fy { }
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    struct CComObject_CComEnum_A { }
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    struct CComEnumImpl_A { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct gb { }
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    struct CComObject_CComEnum_B { }
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    struct CComEnumImpl_B { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CAtlArray_F { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct gh { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CAtlArray_B { }
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    struct CComObject_CComEnum_C { }
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    struct CComEnumImpl_C { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CAtlArray_G { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct gv { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CAtlArray_C { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CAtlArray_D { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    struct he { }
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    struct hf { }
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    struct CComObject_CComEnum_D { }
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    struct CComEnumImpl_D { }
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    struct CComObject_CComEnum_E { }
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    struct CComEnumImpl_E { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CComPtr_IRdMesh { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CAtlArray_H { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct ig { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct CAtlArray_I { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct ii { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct iz { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct jb { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct _NoAddRefReleaseOnCComPtr_IRsEventLogSession { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CComPtrBase_IRnPlaneControlSurface { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CComPtrBase_IRsConnector { }
}
namespace ATL._ATL_SAFE_ALLOCA_IMPL {
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct CAtlSafeAllocBufferManager_CCRTAllocator {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct CAtlSafeAllocBufferNode { }
    }
}
namespace std {
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    struct basic_string { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    struct FloatVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    struct FloatVectorTable { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    struct FloatVectorList { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    struct IntVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    struct UintVector { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct hv { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct hw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct hx { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct hy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct kj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct kl { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct kn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct jj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct FloatVectorIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct FloatVectorListIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct jm { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    struct UintPointerPair { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    struct FloatVectorListAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    struct FloatVectorAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    struct PointAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    struct IntAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    struct FloatAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    struct UintAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    struct VertexSelectionWeightAllocator { }
}
namespace CrtImplementationDetails {
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    struct LanguageSupport { }
    class Progress {
        public enum State { }
    }
    class ThisModule { }
}
