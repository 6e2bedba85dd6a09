/*
 * Calls plug-in entry points on stack-built objects, or reads the calls Host recorded for a type,
 * each with its name, return code and any value written out. It then checks those codes and the
 * module globals they change. A code of 0 means success throughout.
 */
using System.Linq;
using NUnit.Framework;
// The plug-in's objects as the host reaches them (example/Host.cs).
public unsafe class PluginTests {
    [Test]
    public void HostReadsThePluginVersion() {
        // The plug-in object is left uninitialized; only the return and the value written through
        // the pointer are checked.
        var getVersion = (delegate*<CRpNurbsPlugin*, uint*, int>)Module.Fn("GetNurbsPluginVersion", typeof(CRpNurbsPlugin*), typeof(uint*));
        CRpNurbsPlugin plugin;
        uint version;
        Assert.AreEqual(0, getVersion(&plugin, &version));
        Assert.AreEqual(1638401u, version);
    }
    [Test]
    public void CommandsAnswerOkAndOnlyTheTopologyExampleIsUndoable() {
        var commands = new[] { Host.Calls<CRcApOpenToolbar>(), Host.Calls<CRcLoadNurbsDialogCmd>(), Host.Calls<CRcTopologyExample>() };
        foreach (var calls in commands) {
            Assert.That(calls.Select(c => c.Result), Is.All.EqualTo(0));
            Assert.That(calls.Select(c => c.Name), Is.SupersetOf(new[] { "OnConnectionAdvise", "OnDataChanged", "OnConnectionData", "OnConnectionUnadvise", "OnStart", "OnPause", "OnStop" }));
        }
        // Each command makes exactly one SetUndoableFlag call, matched by prefix. The written
        // values follow the array order, so only the third, the topology example, writes 1.
        Assert.That(commands.Select(calls => calls.Single(c => c.Name.StartsWith("SetUndoableFlag")).Written), Is.EqualTo(new object[] { (byte)0, (byte)0, (byte)1 }));
    }
    [Test]
    public void ModifierAndNodeHandlersAnswerOk() {
        var modifier = Host.Calls<CRnNurbsModifier>();
        // Single fails unless GetModifierFlags was recorded exactly once.
        Assert.AreEqual(RtMeshModifierFlags.rt_MESH_MOD_UPDATE, modifier.Single(c => c.Name == "GetModifierFlags").Written);
        Assert.That(modifier.Concat(Host.Calls<CRnPlaneControlSurface>()).Select(c => c.Result), Is.All.EqualTo(0));
    }
    [Test]
    public void FactoriesRefuseAggregationAndDataObjects() {
        var calls = Host.Calls<CRsCmdFactory>().Concat(Host.Calls<CRsDoFactory>()).Concat(Host.Calls<CRsNodeFactory>()).ToList();
        // All three factories refuse CreateAggregateInstance with the same code. Exactly one
        // CreateDataObject call is recorded across them, and it fails with a different code.
        Assert.That(calls.Where(c => c.Name == "CreateAggregateInstance").Select(c => c.Result), Is.EqualTo(new[] { unchecked((int)0x80004001), unchecked((int)0x80004001), unchecked((int)0x80004001) }));
        Assert.AreEqual(unchecked((int)0x80070057), calls.Single(c => c.Name == "CreateDataObject").Result);
    }
    [Test]
    public void FactoryCriticalSectionIsDeletedOnlyOnce() {
        var init = (delegate*<ATL.CComCriticalSection*, int>)Module.Fn("InitCriticalSectionSafe", typeof(ATL.CComCriticalSection*));
        var delete = (delegate*<CRsDoFactory*, void>)Module.Fn("DeleteCriticalSectionFactory", typeof(CRsDoFactory*));
        CRsDoFactory factory;
        // The flag lies 24 bytes past the section at offset 8, the same layout the unload test
        // uses for the module's factories.
        var initialized = (bool*)((byte*)&factory + 32);
        Assert.AreEqual(0, init((ATL.CComCriticalSection*)((byte*)&factory + 8)));
        *initialized = true;
        delete(&factory);
        Assert.IsFalse(*initialized);
        // A second delete finds the flag already cleared and leaves it cleared.
        delete(&factory);
        Assert.IsFalse(*initialized);
    }
    [Test]
    public void CancelResetsTheImportOptionsAndEndsTheDialog() {
        var dialog = stackalloc byte[sizeof(Catldlg)];
        // The four ints at 44 to 56 start at 99, so the check below proves Cancel wrote them.
        for (var i = 44; i <= 56; i += 4) {
            *(int*)(dialog + i) = 99;
        }
        // Options start away from zero so their reset shows.
        Module1.preservegroups = Module1.usematerials = Module1.nDoAutoFacet = 1;
        Module1.fAutoFacetAngle = 45f;
        var window = stackalloc int[2];
        Assert.AreEqual(0, Host.CancelImportOptions((Catldlg*)dialog, window));
        Assert.AreEqual(new[] { 0, 0, 0 }, new[] { Module1.preservegroups, Module1.usematerials, Module1.nDoAutoFacet });
        Assert.AreEqual(0f, Module1.fAutoFacetAngle);
        Assert.AreEqual(new[] { 4, 4, 16, 16 }, new[] { *(int*)(dialog + 44), *(int*)(dialog + 48), *(int*)(dialog + 52), *(int*)(dialog + 56) });
        Assert.AreEqual(new[] { 1, 1 }, new[] { window[0], window[1] });
        // Without a window EndDialog fails with ERROR_INVALID_WINDOW_HANDLE; Cancel still answers S_OK.
        Assert.AreEqual(0, Host.CancelImportOptions((Catldlg*)dialog, null));
        Assert.AreEqual(1400u, Module1.GetLastError());
    }
}
