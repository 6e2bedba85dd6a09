// The host's part, and no more: it gives each of the plug-in's objects memory and calls the
// object's methods the way the native half does, through function pointers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
static unsafe class Host {
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;

    public static object Field(string name) {
        return typeof(Module1).GetField(name, Private).GetValue(null);
    }
    public static int PluginModuleSize() {
        fixed (CRsNurbsPluginModule* module = &Module1.pluginModule) {
            return *(int*)((byte*)module + 4);
        }
    }
    /// <summary>
    /// Calls every method of the object that answers an HRESULT, with zeroed memory behind each
    /// pointer. For a method with one pointer to a value it also gives the value written there.
    /// </summary>
    public static List<(string Name, int Result, object Written)> Calls<T>() where T : unmanaged {
        var results = new List<(string, int, object)>();
        var t = stackalloc byte[sizeof(T)];
        var methods = typeof(Module1).GetMethods(Private).Where(m => m.ReturnType == typeof(int) && m.GetParameters().FirstOrDefault()?.ParameterType == typeof(T*));
        foreach (var method in methods.OrderBy(m => m.MetadataToken)) {
            var f = method.MethodHandle.GetFunctionPointer().ToPointer();
            var o = stackalloc uint[4];
            var guid = default(_GUID);
            var shape = string.Join(" ", method.GetParameters().Skip(1).Select(p => (p.ParameterType == typeof(_GUID)) ? "G" : "p"));
            var hr = shape switch {
                "" => ((delegate*<void*, int>)f)(t),
                "p" => ((delegate*<void*, void*, int>)f)(t, o),
                "p p" => ((delegate*<void*, void*, void*, int>)f)(t, o, o),
                "p p p" => ((delegate*<void*, void*, void*, void*, int>)f)(t, o, o, o),
                "p p p p p" => ((delegate*<void*, void*, void*, void*, void*, void*, int>)f)(t, o, o, o, o, o),
                "G p" => ((delegate*<void*, _GUID, void*, int>)f)(t, guid, o),
                "G p p" => ((delegate*<void*, _GUID, void*, void*, int>)f)(t, guid, o, o),
                _ => ((delegate*<void*, _GUID, void*, void*, void*, int>)f)(t, guid, o, o, o),
            };
            var written = (shape == "p") ? method.GetParameters()[1].ParameterType.GetElementType() : typeof(void);
            var value = (written == typeof(byte)) ? *(byte*)o : (written == typeof(float)) ? *(float*)o : (written == typeof(uint)) ? *o : written.IsEnum ? Enum.ToObject(written, *o) : null;
            results.Add((method.Name, hr, value));
        }
        return results;
    }
    /// <summary>
    /// Presses Cancel in the import options dialog whose window record is given: the window
    /// stand-in keeps whether EndDialog ended it (+0) and with what result (+4).
    /// </summary>
    public static int CancelImportOptions(Catldlg* dialog, int* window) {
        *(int**)((byte*)dialog + 4) = window;
        var cancel = (delegate*<Catldlg*, ushort, ushort, HWND__*, int*, int>)typeof(Module1).GetMethod("HandleDialogCancel", Private).MethodHandle.GetFunctionPointer();
        int handled;
        return cancel(dialog, 0, 2, null, &handled);
    }
}
