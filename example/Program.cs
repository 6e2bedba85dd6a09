// Runs the host's part against the plug-in module and prints each result.
using System;
static unsafe class Program {
    static void Main() {
        // The module's start runs when the host first reaches into it.
        Console.WriteLine($"module started: {Host.Field("domainCount")} domain, process exit list of {Host.Field("__exit_list_size")}, plug-in module size {Host.PluginModuleSize()}");
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => Console.WriteLine($"module at exit: plug-in module size {Host.PluginModuleSize()}, process exit list of {Host.Field("__exit_list_size")}");
        Print<CRpNurbsPlugin>();
        Print<CRcApOpenToolbar>();
        Print<CRcLoadNurbsDialogCmd>();
        Print<CRcTopologyExample>();
        Print<CRnNurbsModifier>();
        Print<CRnPlaneControlSurface>();
        Print<CRsCmdFactory>();
        Print<CRsDoFactory>();
        Print<CRsNodeFactory>();
        // Options that differ from the defaults, then Cancel.
        var dialog = stackalloc byte[sizeof(Catldlg)];
        for (var i = 44; i <= 56; i += 4) {
            *(int*)(dialog + i) = 99;
        }
        Module1.preservegroups = Module1.usematerials = Module1.nDoAutoFacet = 1;
        Module1.fAutoFacetAngle = 45f;
        var window = stackalloc int[2];
        var hr = Host.CancelImportOptions((Catldlg*)dialog, window);
        Console.WriteLine($"Catldlg.HandleDialogCancel: 0x{hr:X8}, options {Module1.preservegroups} {Module1.usematerials} {Module1.nDoAutoFacet} {Module1.fAutoFacetAngle}, counts {*(int*)(dialog + 44)} {*(int*)(dialog + 48)} {*(int*)(dialog + 52)} {*(int*)(dialog + 56)}, dialog ended {window[0]} with {window[1]}");
    }
    static void Print<T>() where T : unmanaged {
        foreach (var call in Host.Calls<T>()) {
            Console.WriteLine($"{typeof(T).Name}.{call.Name}: 0x{call.Result:X8}" + ((call.Written != null) ? $", wrote {call.Written}" : ""));
        }
    }
}
