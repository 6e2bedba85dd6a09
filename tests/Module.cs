/*
 * Reaches Module1's non-public static members by reflection, so tests can call methods as raw
 * function pointers and read or write static fields.
 */
using System;
using System.Reflection;
// Reaches the module's methods the way the native half does: as function pointers.
static class Module {
    /// <summary>
    /// The parameter types choose among overloads, such as the several Allocate methods.
    /// </summary>
    public static unsafe void* Fn(string name, params Type[] types) {
        var method = typeof(Module1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static, null, types, null);
        return method.MethodHandle.GetFunctionPointer().ToPointer();
    }
    public static T Get<T>(string name) {
        return (T)typeof(Module1).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }
    public static void Set(string name, object value) {
        typeof(Module1).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }
}
