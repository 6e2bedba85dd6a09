using System.Runtime.InteropServices;
static partial class Module1 {
    // The shared import options, read and reset by the import options dialog.
    internal static int preservegroups;
    internal static int usematerials;
    internal static int nDoAutoFacet;
    internal static float fAutoFacetAngle;

    /// <summary>
    /// Throws the HRESULT. It never returns, so its callers go on only on success.
    /// </summary>
    static void AtlThrow(int hr) {
        throw new COMException(null, hr);
    }
    /// <summary>
    /// Destroys count CComBSTR elements from first on, freeing each string.
    /// </summary>
    static unsafe void CallDestructorsA(uint first, uint count) {
        for (var i = 0u; i < count; i++) {
            ReleaseBstr((ATL.CComBSTR*)(first + i * 4));
        }
    }
    static void CallDestructorsB(uint first, uint count) {
        CallDestructorsA(first, count);
    }
    static void CallDestructorsC(uint first, uint count) {
        CallDestructorsA(first, count);
    }
    static void CallDestructorsD(uint first, uint count) {
        CallDestructorsA(first, count);
    }
}
