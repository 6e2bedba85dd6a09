using NUnit.Framework;
public unsafe class PluginTests {
    [Test]
    public void HostReadsThePluginVersion() {
        var getVersion = (delegate*<CRpNurbsPlugin*, uint*, int>)Module.Fn("GetNurbsPluginVersion", typeof(CRpNurbsPlugin*), typeof(uint*));
        CRpNurbsPlugin plugin;
        uint version;
        Assert.AreEqual(0, getVersion(&plugin, &version));
        Assert.AreEqual(1638401u, version);
    }
}
