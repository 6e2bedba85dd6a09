/*
 * Implements the parts of a standard vector that the module uses, for floats, uints, vectors of
 * floats and lists of those, over raw memory whose first-element pointer sits at offset 12 and end
 * pointer at offset 16. Allocate takes storage from @new, sized by element width. Copy
 * construction reserves space first, then copies element by element, and the returned end becomes
 * the new last pointer. Clearing and range destruction walk the elements 24 bytes at a time. Every
 * too-long path ends in the same throw.
 */
using System;
static partial class Module1 {
    /// <summary>
    /// A vector asked for more elements than a 32-bit size can hold.
    /// </summary>
    static void FloatVectorTooLong() {
        throw new InvalidOperationException("vector<T> too long");
    }
    /// <summary>
    /// Each element kind's too-long check ends in the one exception, so its caller never goes on
    /// past it.
    /// </summary>
    static void FloatVectorTableTooLong() {
        FloatVectorTooLong();
    }
    static void FloatVectorListTooLong() {
        FloatVectorTooLong();
    }
    static void UintVectorTooLong() {
        FloatVectorTooLong();
    }
    /// <summary>
    /// The byte count is _Count times the element width in 32-bit arithmetic: 10 floats take 40
    /// bytes.
    /// </summary>
    static unsafe float* Allocate(std.FloatAllocator* t, uint _Count) {
        return (float*)@new(_Count * 4);
    }
    static unsafe std.FloatVectorList* Allocate(std.FloatVectorListAllocator* t, uint _Count) {
        // Vectors are 24 bytes each, so 3 of them take 72 bytes.
        return (std.FloatVectorList*)@new(_Count * 24);
    }
    static unsafe std.FloatVector* Allocate(std.FloatVectorAllocator* t, uint _Count) {
        return (std.FloatVector*)@new(_Count * 24);
    }
    static unsafe uint* Allocate(std.UintAllocator* t, uint _Count) {
        return (uint*)@new(_Count * 4);
    }
    /// <summary>
    /// Clearing destroys the elements and keeps the storage: last goes back to first.
    /// </summary>
    static unsafe void ClearVector(std.FloatVector* t) {
        *(int*)((nint)t + 16) = *(int*)((nint)t + 12);
    }
    /// <summary>
    /// Nested vectors own their element blocks, so DestroyRange runs over [first, last) before last
    /// moves back to first; the plain float vector skips that step.
    /// </summary>
    static unsafe void ClearVector(std.FloatVectorList* t) {
        DestroyRange(t, *(std.FloatVector**)((nint)t + 12), *(std.FloatVector**)((nint)t + 16));
        *(int*)((nint)t + 16) = *(int*)((nint)t + 12);
    }
    static unsafe void ClearVector(std.FloatVectorTable* t) {
        DestroyRange(t, *(std.FloatVectorList**)((nint)t + 12), *(std.FloatVectorList**)((nint)t + 16));
        *(int*)((nint)t + 16) = *(int*)((nint)t + 12);
    }
    /// <summary>
    /// Copy-constructs [_First, _Last) into the raw storage at _Dest and returns its new end.
    /// </summary>
    static unsafe std.FloatVector* UninitializedCopyVectors(std.FloatVectorList* t, std.FloatVector* _First, std.FloatVector* _Last, std.FloatVector* _Dest) {
        // Source and destination advance together by 24 bytes, one vector, on each pass; an empty
        // range returns _Dest unchanged.
        for (; _First != _Last; _First = (std.FloatVector*)((nint)_First + 24), _Dest = (std.FloatVector*)((nint)_Dest + 24)) {
            ConstructElement((std.FloatVectorAllocator*)((nint)t + 8), _Dest, _First);
        }
        return _Dest;
    }
    static unsafe std.FloatVectorList* UninitializedCopyVectors(std.FloatVectorTable* t, std.FloatVectorList* _First, std.FloatVectorList* _Last, std.FloatVectorList* _Dest) {
        for (; _First != _Last; _First = (std.FloatVectorList*)((nint)_First + 24), _Dest = (std.FloatVectorList*)((nint)_Dest + 24)) {
            ConstructElement((std.FloatVectorListAllocator*)((nint)t + 8), _Dest, _First);
        }
        return _Dest;
    }
    /// <summary>
    /// Copy-constructs a vector into raw storage. The copy owns its own element block.
    /// </summary>
    static unsafe std.FloatVector* CopyConstructVector(std.FloatVector* t, std.FloatVector* _Right) {
        var first = *(float**)((nint)_Right + 12);
        var last = *(float**)((nint)_Right + 16);
        // Subtracting float pointers gives the count directly. Only when the reserve succeeds are
        // the floats copied and last set to the copy's end; otherwise last stays as it was.
        if (ReserveFloatVector(t, (uint)(last - first))) {
            *(float**)((nint)t + 16) = UninitializedCopyFloats(t, first, last, *(float**)((nint)t + 12));
        }
        return t;
    }
    static unsafe std.FloatVectorList* CopyConstructVector(std.FloatVectorList* t, std.FloatVectorList* _Right) {
        var first = *(std.FloatVector**)((nint)_Right + 12);
        var last = *(std.FloatVector**)((nint)_Right + 16);
        // The byte distance divided by 24 gives the vector count: ends 72 bytes apart mean 3
        // vectors.
        if (ReserveVectorOfVectors(t, (uint)(((nint)last - (nint)first) / 24))) {
            *(std.FloatVector**)((nint)t + 16) = UninitializedCopyVectors(t, first, last, *(std.FloatVector**)((nint)t + 12));
        }
        return t;
    }
    /// <summary>
    /// Destroys each vector in [_First, _Last), freeing its elements.
    /// </summary>
    static unsafe void DestroyVectorRange(std.FloatVectorList* _First, std.FloatVectorList* _Last, std.FloatVectorListAllocator* _Al, _Nonscalar_ptr_iterator_tag _Cat) {
        // Each 24-byte step destroys one vector, which frees its own elements.
        for (; _First != _Last; _First = (std.FloatVectorList*)((nint)_First + 24)) {
            DestroyVector(_First);
        }
    }
    static unsafe void DestroyVectorRange(std.FloatVector* _First, std.FloatVector* _Last, std.FloatVectorAllocator* _Al, _Nonscalar_ptr_iterator_tag _Cat) {
        for (; _First != _Last; _First = (std.FloatVector*)((nint)_First + 24)) {
            DestroyVector(_First);
        }
    }
}
