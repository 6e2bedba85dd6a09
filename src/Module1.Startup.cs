using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
static partial class Module1 {
    // No DllMain phase is running: the module is started by the runtime, not by the loader.
    static uint __native_dllmain_reason = uint.MaxValue;
    static uint __native_vcclrit_reason = uint.MaxValue;
    static __enative_startup_state __native_startup_state;
    // Per-process initialisation done, native initialisation done, and native initialisation done
    // by this module's start.
    static bool perProcessInitialized;
    static bool nativeInitialized;
    static bool nativeInitializedHere;
    // The count of domains that loaded the module.
    static int domainCount;
    // Capacity, encoded begin and encoded end of the process exit list. Like the domain list's
    // ends, they are void*: Mono can't hold a pointer-to-function-pointer type.
    static uint __exit_list_size;
    internal static unsafe void* __onexitbegin_m;
    internal static unsafe void* __onexitend_m;
    // The module globals that the exit-time destructors tear down.
    internal static ATL.CComObjectRootEx_CComMultiThreadModel moduleSectionA;
    internal static CRsNodeFactory nodeFactory;
    internal static CRsDoFactory doFactory;
    internal static ATL.CComObjectRootEx_CComMultiThreadModel moduleSectionB;
    internal static CRsNurbsPluginModule pluginModule;

    /// <summary>
    /// The module's start: the runtime runs it before the host first reaches into the module. The
    /// handle carries the failure message of the step that runs.
    /// </summary>
    [ModuleInitializer]
    internal static unsafe void ModuleStart() {
        CrtImplementationDetails.LanguageSupport languageSupport;
        AllocateNativeHandle(&languageSupport);
        try {
            RunManagedEntry(&languageSupport);
        }
        finally {
            FreeNativeHandle(&languageSupport);
        }
    }
    static unsafe void InitializeModule(CrtImplementationDetails.LanguageSupport* t) {
        SetGCHandleTarget((gcroot*)t, "The C++ module failed to load during vtable initialization.\n");
        ResetStartupProgress();
        ResetDomainProgress();
        ResetThreadProgress();
        ResetModuleProgress();
        ResetUnloadPending();
        ResetExitGuard();
        ResetExitHookFlag();
        // The process-wide step runs once per process; a later domain finds it done.
        if (NeedsInitialization()) {
            InitializeDefaultAppDomain(t);
        }
        SetGCHandleTarget((gcroot*)t, "The C++ module failed to load during appdomain initialization.\n");
        _initatexit_app_domain();
        RegisterUnloadEvents(t);
        exitHookRegistered = 1;
    }
    static unsafe void InitializeNativeAndPerProcess() {
        if (HasNative()) {
            // A start that finds the native half's initialisation in progress was entered from inside
            // it, as a load from the native half's own start would be.
            if (__native_startup_state == __enative_startup_state.__initializing) {
                throw new InvalidOperationException("The native initialization of the module was entered again.");
            }
            if (__native_startup_state == __enative_startup_state.__uninitialized) {
                __native_startup_state = __enative_startup_state.__initialized;
                nativeInitializedHere = true;
            }
            nativeInitialized = true;
        }
        if (HasPerProcess()) {
            _initatexit_m();
            // The module's process-wide static initialisers.
            RegisterAtExitA();
            RegisterAtExitB();
            RegisterAtExitC();
            RegisterAtExitD();
            ConstructPluginModule();
            RegisterAtExitE();
            perProcessInitialized = true;
        }
    }
    /// <summary>
    /// The module has process-wide static initialisers (the exit-time registrations that InitializeNativeAndPerProcess runs).
    /// </summary>
    static bool HasPerProcess() {
        return true;
    }
    /// <summary>
    /// The module always has a native half (its CRT), started here and ended by _cexit.
    /// </summary>
    static bool HasNative() {
        return true;
    }
    /// <summary>
    /// The last domain out tears down what the process-wide step set up, if anything is left.
    /// </summary>
    static unsafe void UninitializeDefaultDomain() {
        if (HasPerProcess() && perProcessInitialized || HasNative() && nativeInitialized && __native_startup_state == __enative_startup_state.__initialized) {
            RunProcessExit(null);
        }
    }
    static object GetLockObject() {
        var value = GetFiberValue();
        return (value == null) ? null : ((GCHandle)value).Target;
    }
    static unsafe void SetLockObject(object value) {
        gcHandleSlot = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }
    static unsafe void ReleaseLockObject() {
        var value = GetFiberValue();
        if (value != null) {
            ((GCHandle)value).Free();
            gcHandleSlot = null;
        }
    }
    /// <summary>
    /// Appends an encoded function to the process exit list under the lock. A full list doubles.
    /// </summary>
    static unsafe int _atexit_m(delegate*<void> func) {
        var locked = false;
        try {
            locked = EnterFiberLock();
            var begin = (void**)_decode_pointer(__onexitbegin_m);
            var end = (void**)_decode_pointer(__onexitend_m);
            var count = (uint)(end - begin);
            if (count >= __exit_list_size) {
                begin = (void**)Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr(__exit_list_size * 2 * 4)).ToPointer();
                end = begin + count;
                __exit_list_size = __exit_list_size * 2;
                __onexitbegin_m = _encode_pointer(begin);
            }
            *end = _encode_pointer((void*)func);
            __onexitend_m = _encode_pointer(end + 1);
        }
        finally {
            if (locked) {
                ExitFiberLock();
            }
        }
        return 0;
    }
    static unsafe void _exit_callback() {
        RunExitList(ref __exit_list_size, __onexitbegin_m, __onexitend_m);
    }
    static unsafe void _app_exit_callback() {
        RunExitList(ref __exit_list_size_app_domain, __onexitbegin_app_domain, __onexitend_app_domain);
    }
    /// <summary>
    /// Runs an exit list once, last in first out, and frees it. A list of size 0 was run already
    /// or never made.
    /// </summary>
    static unsafe void RunExitList(ref uint size, void* encodedBegin, void* encodedEnd) {
        if (size != 0) {
            size = 0;
            var begin = (void**)_decode_pointer(encodedBegin);
            var end = (void**)_decode_pointer(encodedEnd);
            while (--end >= begin) {
                var func = (delegate*<void>)_decode_pointer(*end);
                func();
            }
            Marshal.FreeHGlobal(new IntPtr(begin));
            DecrementInitDepth();
        }
    }
    /// <summary>
    /// The plug-in module's constructor: its size field is set only once its lock is made.
    /// </summary>
    static unsafe void ConstructPluginModule() {
        fixed (CRsNurbsPluginModule* module = &pluginModule) {
            if (InitCriticalSectionSafe((ATL.CComCriticalSection*)((nint)module + 16)) >= 0) {
                *(int*)((nint)module + 4) = 36;
            }
        }
    }
    static unsafe void DestroyModuleSectionA() {
        fixed (ATL.CComObjectRootEx_CComMultiThreadModel* section = &moduleSectionA) {
            DeleteAutoCriticalSection(section);
        }
    }
    static unsafe void DestroyNodeFactory() {
        fixed (CRsNodeFactory* factory = &nodeFactory) {
            DeleteCriticalSectionFactory(factory);
        }
    }
    static unsafe void DestroyDoFactory() {
        fixed (CRsDoFactory* factory = &doFactory) {
            DeleteCriticalSectionFactory(factory);
        }
    }
    static unsafe void DestroyModuleSectionB() {
        fixed (ATL.CComObjectRootEx_CComMultiThreadModel* section = &moduleSectionB) {
            DeleteAutoCriticalSection(section);
        }
    }
    static unsafe void DestroyPluginModuleGlobal() {
        fixed (CRsNurbsPluginModule* module = &pluginModule) {
            DestroyPluginModule(module);
        }
    }
    static unsafe void TermModule(ATL.fh* t) {
        TermModule((ATL.CAtlModule*)t);
    }
    /// <summary>
    /// The module object's teardown: a size field of 0 means it is down already. Its term
    /// functions run, its critical section goes, and the size field is cleared.
    /// </summary>
    static unsafe void TermModule(ATL.CAtlModule* t) {
        if (*(int*)((nint)t + 4) != 0) {
            AtlCallTermFunc((ATL._ATL_MODULE70*)((nint)t + 4));
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*)((nint)t + 16));
            *(int*)((nint)t + 4) = 0;
        }
    }
}
namespace CrtImplementationDetails {
    /// <summary>
    /// The module failed to load: the message names the step, the inner exception says why.
    /// </summary>
    class ModuleLoadException : Exception {
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) {
        }
    }
    /// <summary>
    /// The teardown after a failed load failed too: it carries both exceptions.
    /// </summary>
    class ModuleLoadExceptionHandlerException : ModuleLoadException {
        public ModuleLoadExceptionHandlerException(Exception innerException, Exception nestedException) : base("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException) {
            NestedException = nestedException;
        }
        public Exception NestedException { get; }
    }
}
namespace System.Runtime.CompilerServices {
    // net48 lacks the attribute; the compiler only needs its name.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute {
    }
}
