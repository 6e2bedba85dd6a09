using System;
static partial class Module1 {
    /// <summary>
    /// A vector asked for more elements than a 32-bit size can hold.
    /// </summary>
    static void FloatVectorTooLong() {
        throw new InvalidOperationException("vector<T> too long");
    }
    static void FloatVectorTableTooLong() {
        FloatVectorTooLong();
    }
    static void FloatVectorListTooLong() {
        FloatVectorTooLong();
    }
    static void UintVectorTooLong() {
        FloatVectorTooLong();
    }
    static unsafe float* Allocate(std.CopyOnlyRecord* t, uint _Count) {
        return (float*)@new(_Count * 4);
    }
    static unsafe std.hs* Allocate(std.CopyOnlyBlock* t, uint _Count) {
        return (std.hs*)@new(_Count * 24);
    }
    static unsafe std.hp* Allocate(std.CopyOnlyCell* t, uint _Count) {
        return (std.hp*)@new(_Count * 24);
    }
    static unsafe uint* Allocate(std.CopyOnlySlot* t, uint _Count) {
        return (uint*)@new(_Count * 4);
    }
    /// <summary>
    /// Clearing destroys the elements and keeps the storage: last goes back to first.
    /// </summary>
    static unsafe void ClearVector(std.hp* t) {
        *(int*)((nint)t + 16) = *(int*)((nint)t + 12);
    }
    static unsafe void ClearVector(std.hs* t) {
        DestroyRange(t, *(std.hp**)((nint)t + 12), *(std.hp**)((nint)t + 16));
        *(int*)((nint)t + 16) = *(int*)((nint)t + 12);
    }
    static unsafe void ClearVector(std.hq* t) {
        DestroyRange(t, *(std.hs**)((nint)t + 12), *(std.hs**)((nint)t + 16));
        *(int*)((nint)t + 16) = *(int*)((nint)t + 12);
    }
    /// <summary>
    /// Copy-constructs [_First, _Last) into the raw storage at _Dest and returns its new end.
    /// </summary>
    static unsafe std.hp* UninitializedCopyVectors(std.hs* t, std.hp* _First, std.hp* _Last, std.hp* _Dest) {
        for (; _First != _Last; _First = (std.hp*)((nint)_First + 24), _Dest = (std.hp*)((nint)_Dest + 24)) {
            ConstructElement((std.CopyOnlyCell*)((nint)t + 8), _Dest, _First);
        }
        return _Dest;
    }
    static unsafe std.hs* UninitializedCopyVectors(std.hq* t, std.hs* _First, std.hs* _Last, std.hs* _Dest) {
        for (; _First != _Last; _First = (std.hs*)((nint)_First + 24), _Dest = (std.hs*)((nint)_Dest + 24)) {
            ConstructElement((std.CopyOnlyBlock*)((nint)t + 8), _Dest, _First);
        }
        return _Dest;
    }
    /// <summary>
    /// Copy-constructs a vector into raw storage. The copy owns its own element block.
    /// </summary>
    static unsafe std.hp* CopyConstructVector(std.hp* t, std.hp* _Right) {
        var first = *(float**)((nint)_Right + 12);
        var last = *(float**)((nint)_Right + 16);
        if (ReserveFloatVector(t, (uint)(last - first))) {
            *(float**)((nint)t + 16) = UninitializedCopyFloats(t, first, last, *(float**)((nint)t + 12));
        }
        return t;
    }
    static unsafe std.hs* CopyConstructVector(std.hs* t, std.hs* _Right) {
        var first = *(std.hp**)((nint)_Right + 12);
        var last = *(std.hp**)((nint)_Right + 16);
        if (ReserveStructVector(t, (uint)(((nint)last - (nint)first) / 24))) {
            *(std.hp**)((nint)t + 16) = UninitializedCopyVectors(t, first, last, *(std.hp**)((nint)t + 12));
        }
        return t;
    }
    /// <summary>
    /// Destroys each vector in [_First, _Last), freeing its elements.
    /// </summary>
    static unsafe void DestroyVectorRange(std.hs* _First, std.hs* _Last, std.CopyOnlyBlock* _Al, _Nonscalar_ptr_iterator_tag _Cat) {
        for (; _First != _Last; _First = (std.hs*)((nint)_First + 24)) {
            DestroyVector(_First);
        }
    }
    static unsafe void DestroyVectorRange(std.hp* _First, std.hp* _Last, std.CopyOnlyCell* _Al, _Nonscalar_ptr_iterator_tag _Cat) {
        for (; _First != _Last; _First = (std.hp*)((nint)_First + 24)) {
            DestroyVector(_First);
        }
    }
}
