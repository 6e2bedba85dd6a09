/*
 * Calls the module's start-up and exit routines through function pointers, and reads or writes its
 * globals by name through Module. The four tests share that state and run in the order their Order
 * attributes give. The counts loading left are checked first. The exit-list test and the
 * failing-start test put back what they change, and the unload test comes last. Exit callbacks
 * record letters in one shared buffer, which is cleared before a run is checked.
 */
using System;
using System.Reflection;
using System.Text;
using NUnit.Framework;
// The module's start and exit, on the state that loading the test assembly left. The unload runs
// last: it tears down the module's process-wide state.
public unsafe class ModuleStartTests {
    /// <summary>
    /// Static and shared by the three callbacks, so a test clears it before checking the order they
    /// ran in.
    /// </summary>
    static readonly StringBuilder ran = new StringBuilder();
    static void RecordA() => ran.Append('A');
    static void RecordB() => ran.Append('B');
    static void RecordC() => ran.Append('C');

    /// <summary>
    /// Both bounds are stored encoded and are decoded before the subtraction. The byte distance is
    /// then divided by 4, the size of one entry: a 20-byte span gives 5 entries.
    /// </summary>
    static uint ProcessExitEntries() => (uint)((byte*)Module1._decode_pointer(Module1.__onexitend_m) - (byte*)Module1._decode_pointer(Module1.__onexitbegin_m)) / 4;

    [Test, Order(1)]
    public void LoadingCountsTheDomainAndRegistersTheFiveDestructors() {
        // Loading counted one domain, gave both exit lists 32 slots, filled 5 of the process list
        // and registered the exit hook once.
        Assert.AreEqual(1, Module.Get<int>("domainCount"));
        Assert.AreEqual(32u, Module.Get<uint>("__exit_list_size"));
        Assert.AreEqual(5u, ProcessExitEntries());
        Assert.AreEqual(32u, Module.Get<uint>("__exit_list_size_app_domain"));
        Assert.AreEqual(1, Module.Get<int>("exitHookRegistered"));
        Assert.AreEqual(36, Host.PluginModuleSize());
    }
    [Test, Order(2)]
    public void ExitListGrowsRunsLastInFirstOutOnceAndTheLockDepthFalls() {
        // Size and both bounds are saved so the finally block can put back the list loading built,
        // whatever this test grows it to.
        var size = Module.Get<uint>("__exit_list_size");
        var begin = Module1.__onexitbegin_m;
        var end = Module1.__onexitend_m;
        var depth = Module.Get<int>("initDepth");
        // _atexit_m is not public, so reflection finds it and the call goes through its raw
        // pointer, whose type must match its signature.
        var atexit = (delegate*<void*, int>)typeof(Module1).GetMethod("_atexit_m", BindingFlags.NonPublic | BindingFlags.Static).MethodHandle.GetFunctionPointer();
        var exitCallback = (delegate*<void>)Module.Fn("_exit_callback");
        try {
            // Answers 1 and raises initDepth by one; the exit callback is expected to lower it
            // again.
            Assert.AreEqual(1, ((delegate*<int>)Module.Fn("_initatexit_m"))());
            Assert.AreEqual(depth + 1, Module.Get<int>("initDepth"));
            atexit((delegate*<void>)&RecordA);
            // A, 35 B and C make 37 entries, more than the 32 slots, so the list grows and ends at
            // 64.
            for (var i = 0; i < 35; i++) {
                atexit((delegate*<void>)&RecordB);
            }
            atexit((delegate*<void>)&RecordC);
            Assert.AreEqual(64u, Module.Get<uint>("__exit_list_size"));
            ran.Clear();
            // Entries run newest first, so C leads and A ends the string.
            exitCallback();
            Assert.AreEqual("C" + new string('B', 35) + "A", ran.ToString());
            Assert.AreEqual(depth, Module.Get<int>("initDepth"));
            // A second call runs nothing: the length stays 37 and the depth stays at its saved
            // value.
            exitCallback();
            Assert.AreEqual(37, ran.Length);
            Assert.AreEqual(depth, Module.Get<int>("initDepth"));
        }
        finally {
            Module.Set("__exit_list_size", size);
            Module1.__onexitbegin_m = begin;
            Module1.__onexitend_m = end;
        }
    }
    [Test, Order(3)]
    public void AFailingStepSurfacesWithItsMessageAndGivesTheDomainCountBack() {
        // The support record lives on the stack. AllocateNativeHandle prepares it and
        // FreeNativeHandle releases it after both runs.
        var allocate = (delegate*<CrtImplementationDetails.LanguageSupport*, CrtImplementationDetails.LanguageSupport*>)Module.Fn("AllocateNativeHandle", typeof(CrtImplementationDetails.LanguageSupport*));
        var run = (delegate*<CrtImplementationDetails.LanguageSupport*, void>)Module.Fn("RunManagedEntry", typeof(CrtImplementationDetails.LanguageSupport*));
        CrtImplementationDetails.LanguageSupport support;
        allocate(&support);
        // A start that finds the native half half-started fails in the process-wide step.
        Module.Set("perProcessInitialized", false);
        Module.Set("__native_startup_state", Enum.ToObject(typeof(__enative_startup_state), 1));
        try {
            run(&support);
            Assert.Fail("the start went through");
        }
        catch (CrtImplementationDetails.ModuleLoadException e) {
            Assert.AreEqual("The C++ module failed to load while attempting to initialize the default appdomain.\n", e.Message);
            Assert.IsInstanceOf<InvalidOperationException>(e.InnerException);
        }
        // The failed start leaves the count at the 1 loading set, so whatever it counted is given
        // back.
        Assert.AreEqual(1, Module.Get<int>("domainCount"));
        // Put the domain back as loading left it.
        Module.Set("perProcessInitialized", true);
        Module.Set("__native_startup_state", Enum.ToObject(typeof(__enative_startup_state), 2));
        // With the flags as loading left them, the same run goes through; the count it leaves is
        // then reset to one domain.
        run(&support);
        Module.Set("domainCount", 1);
        ((delegate*<CrtImplementationDetails.LanguageSupport*, void>)Module.Fn("FreeNativeHandle", typeof(CrtImplementationDetails.LanguageSupport*)))(&support);
        Assert.AreEqual(1, Module.Get<int>("exitHookRegistered"));
    }
    [Test, Order(4)]
    public void UnloadTearsTheModuleGlobalsDownOnce() {
        // Each global's critical section sits 4 bytes into the module sections and 8 into the
        // factories, with its flag 24 bytes past that. The flags are set by hand so unload has
        // something to delete.
        var init = (delegate*<ATL.CComCriticalSection*, int>)Module.Fn("InitCriticalSectionSafe", typeof(ATL.CComCriticalSection*));
        var flags = new bool*[4];
        fixed (ATL.CComObjectRootEx_CComMultiThreadModel* a = &Module1.moduleSectionA, d = &Module1.moduleSectionB)
        fixed (CRsNodeFactory* node = &Module1.nodeFactory)
        fixed (CRsDoFactory* data = &Module1.doFactory) {
            var sections = new[] { (byte*)a + 4, (byte*)node + 8, (byte*)data + 8, (byte*)d + 4 };
            for (var i = 0; i < 4; i++) {
                Assert.AreEqual(0, init((ATL.CComCriticalSection*)sections[i]));
                flags[i] = (bool*)(sections[i] + 24);
                *flags[i] = true;
            }
            var unload = (delegate*<object, EventArgs, void>)Module.Fn("OnDomainUnload", typeof(object), typeof(EventArgs));
            unload(null, EventArgs.Empty);
            Assert.AreEqual(0, Module.Get<int>("domainCount"));
            Assert.AreEqual(0u, Module.Get<uint>("__exit_list_size"));
            Assert.AreEqual(new[] { false, false, false, false }, new[] { *flags[0], *flags[1], *flags[2], *flags[3] });
            Assert.AreEqual(0, Host.PluginModuleSize());
            Assert.IsFalse(Module.Get<bool>("perProcessInitialized"));
            // A second unload finds the domain's exit done and runs nothing.
            unload(null, EventArgs.Empty);
            Assert.AreEqual(0, Module.Get<int>("domainCount"));
        }
    }
}
