/*
 * Exercises the module's vector and sorting routines on memory the tests lay out by hand. Vec and
 * Init build vector headers and element blocks with the module's own allocator, filled from
 * float[] leaves or from nested object[] arrays that Data generates. Show prints a vector for
 * comparison, and Bump changes every float of a source so a later Show proves the target kept its
 * own copies. The function pointers are looked up once by name and parameter types, and the sort
 * tests run on pinned uint arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
public unsafe class VectorTests {
    /// <summary>
    /// GetVectorItem is looked up three times with different parameter types, so each field binds a
    /// different overload.
    /// </summary>
    static readonly delegate*<std.FloatVector*, uint, bool> Reserve = (delegate*<std.FloatVector*, uint, bool>)Module.Fn("ReserveFloatVector", typeof(std.FloatVector*), typeof(uint));
    static readonly delegate*<std.FloatVector*, uint, float*> FloatAt = (delegate*<std.FloatVector*, uint, float*>)Module.Fn("GetVectorItem", typeof(std.FloatVector*), typeof(uint));
    static readonly delegate*<std.FloatVectorList*, uint, std.FloatVector*> RowAt = (delegate*<std.FloatVectorList*, uint, std.FloatVector*>)Module.Fn("GetVectorItem", typeof(std.FloatVectorList*), typeof(uint));
    static readonly delegate*<std.FloatVectorTable*, uint, std.FloatVectorList*> TableAt = (delegate*<std.FloatVectorTable*, uint, std.FloatVectorList*>)Module.Fn("GetVectorItem", typeof(std.FloatVectorTable*), typeof(uint));
    static readonly delegate*<std.FloatVector*, std.FloatVectorIterator*, std.FloatVectorIterator*> Begin = (delegate*<std.FloatVector*, std.FloatVectorIterator*, std.FloatVectorIterator*>)Module.Fn("GetBeginIterator", typeof(std.FloatVector*), typeof(std.FloatVectorIterator*));
    static readonly delegate*<std.FloatVector*, std.FloatVectorIterator*, std.FloatVectorIterator*> End = (delegate*<std.FloatVector*, std.FloatVectorIterator*, std.FloatVectorIterator*>)Module.Fn("GetEndIterator", typeof(std.FloatVector*), typeof(std.FloatVectorIterator*));
    static readonly delegate*<std.jj*, std.jm*, int> Count = (delegate*<std.jj*, std.jm*, int>)Module.Fn("ComputeVectorCount", typeof(std.jj*), typeof(std.jm*));
    static readonly delegate*<std.FloatVector*, float*, uint, float*, float*> Fill = (delegate*<std.FloatVector*, float*, uint, float*, float*>)Module.Fn("FillFloats", typeof(std.FloatVector*), typeof(float*), typeof(uint), typeof(float*));
    static readonly delegate*<std.FloatVector*, float*, float*, float*, float*> CopyTo = (delegate*<std.FloatVector*, float*, float*, float*, float*>)Module.Fn("CopyFloatsTo", typeof(std.FloatVector*), typeof(float*), typeof(float*), typeof(float*));
    static readonly delegate*<float*, float*, float*, float*> MoveBack = (delegate*<float*, float*, float*, float*>)Module.Fn("MoveFloatsBackward", typeof(float*), typeof(float*), typeof(float*));
    static readonly delegate*<std.FloatVector*, std.FloatVector*, std.FloatVector*, std.FloatVector*> RowsBack = (delegate*<std.FloatVector*, std.FloatVector*, std.FloatVector*, std.FloatVector*>)Module.Fn("CopyVectorsBackward", typeof(std.FloatVector*), typeof(std.FloatVector*), typeof(std.FloatVector*));
    static readonly delegate*<uint*, uint*, uint*, void> Median3 = (delegate*<uint*, uint*, uint*, void>)Module.Fn("MedianOfThreeUint", typeof(uint*), typeof(uint*), typeof(uint*));
    static readonly delegate*<uint*, uint*, uint*, void> Median9 = (delegate*<uint*, uint*, uint*, void>)Module.Fn("MedianOfNineUint", typeof(uint*), typeof(uint*), typeof(uint*));
    static readonly delegate*<std.UintPointerPair*, uint*, uint*, std.UintPointerPair*> Partition = (delegate*<std.UintPointerPair*, uint*, uint*, std.UintPointerPair*>)Module.Fn("PartitionUint", typeof(std.UintPointerPair*), typeof(uint*), typeof(uint*));
    static readonly delegate*<uint*, uint*, uint*, void> InsertionSort = (delegate*<uint*, uint*, uint*, void>)Module.Fn("InsertionSortUint", typeof(uint*), typeof(uint*), typeof(uint*));
    static readonly delegate*<uint*, uint*, void> HeapSort = (delegate*<uint*, uint*, void>)Module.Fn("HeapSortUint", typeof(uint*), typeof(uint*));
    static readonly delegate*<uint*, int, int, uint, void> SiftDown = (delegate*<uint*, int, int, uint, void>)Module.Fn("SiftDownUint", typeof(uint*), typeof(int), typeof(int), typeof(uint));

    // A vector is 24 bytes: first, last and end at +12, +16, +20. Leaves are float[] (4-byte
    // elements); an object[] holds the items of a vector of vectors (24-byte elements).
    static byte* First(byte* v) => *(byte**)(v + 12);
    static byte* Last(byte* v) => *(byte**)(v + 16);
    /// <summary>
    /// Counts slots, not bytes: a 20-byte span of floats gives capacity 5.
    /// </summary>
    static int Capacity(byte* v, int size) => (int)(*(byte**)(v + 20) - First(v)) / size;

    /// <summary>
    /// Capacity must be at least the item count, because last is placed that many elements past
    /// first. With capacity 0 the block is null, and an empty list then leaves all three pointers
    /// null.
    /// </summary>
    static void Init(byte* v, object items, int capacity) {
        var list = (Array)items;
        int size = items is float[] ? 4 : 24;
        byte* block = capacity == 0 ? null : (byte*)Module1.@new((uint)(capacity * size));
        *(int*)v = 0;
        *(int*)(v + 4) = 0;
        *(int*)(v + 8) = 0;
        *(byte**)(v + 12) = block;
        *(byte**)(v + 16) = block + list.Length * size;
        *(byte**)(v + 20) = block + capacity * size;
        for (int i = 0; i < list.Length; i++) {
            if (items is float[] floats) {
                ((float*)block)[i] = floats[i];
            } else {
                var inner = (Array)list.GetValue(i);
                // Inner vectors are built in place inside the outer block, each with capacity
                // equal to its length, so nesting recurses to any depth.
                Init(block + i * 24, inner, inner.Length);
            }
        }
    }
    static byte* Vec(object items, int capacity) {
        var v = (byte*)Module1.@new(24);
        Init(v, items, capacity);
        return v;
    }
    static string Show(byte* v, int depth) {
        var parts = new List<string>();
        // Steps 4 bytes through floats and 24 through nested headers: rows [1,2] and [3] print as
        // [[1,2],[3]].
        for (byte* p = First(v); p < Last(v); p += depth == 0 ? 4 : 24) {
            parts.Add(depth == 0 ? (*(float*)p).ToString() : Show(p, depth - 1));
        }
        return "[" + string.Join(",", parts) + "]";
    }
    // Changes every float the vector holds, at any depth.
    static void Bump(byte* v, int depth) {
        for (byte* p = First(v); p < Last(v); p += depth == 0 ? 4 : 24) {
            if (depth == 0) {
                *(float*)p += 100;
            } else {
                Bump(p, depth - 1);
            }
        }
    }
    // n items; inner vectors get 1 to 3 items, varying with the seed.
    static object Data(int depth, int n, int seed) {
        if (depth == 0) {
            // Leaf floats are seed*10 plus the index, so Data(0, 2, 1) gives [10,11].
            return Enumerable.Range(0, n).Select(i => (float)(seed * 10 + i)).ToArray();
        }
        // Child i gets (seed + i) % 3 + 1 items and seed seed + i, so Data(1, 3, 1) gives
        // [[10,11],[20,21,22],[30]].
        return Enumerable.Range(0, n).Select(i => Data(depth - 1, (seed + i) % 3 + 1, seed + i)).ToArray();
    }

    // Runs the four assignment cases for a vector whose items nest `depth` levels deep.
    static void CheckAssign(void* fn, int depth) {
        var assign = (delegate*<byte*, byte*, byte*>)fn;
        int size = depth == 0 ? 4 : 24;
        // target size, target capacity, source size: empty source, shorter source, fits the
        // capacity, needs new storage (from a full block and from no block)
        int[,] cases = { { 3, 3, 0 }, { 3, 3, 2 }, { 1, 4, 3 }, { 2, 2, 3 }, { 0, 0, 3 } };
        for (int c = 0; c < cases.GetLength(0); c++) {
            int size0 = cases[c, 0], capacity0 = cases[c, 1], count = cases[c, 2];
            // Target and source use different seeds, so a target that kept its old contents cannot
            // match the source's text.
            byte* t = Vec(Data(depth, size0, 1), capacity0);
            // The source is full: its capacity equals its size.
            byte* right = Vec(Data(depth, count, 50), count);
            byte* first = First(t);
            string expected = Show(right, depth), name = "case " + c;
            // Assignment returns the target itself.
            Assert.AreEqual((IntPtr)t, (IntPtr)assign(t, right), name);
            Assert.AreEqual(expected, Show(t, depth), name);
            // Storage is kept when the source fits; otherwise it is replaced by a block of exactly
            // the source's size. Case 3 therefore goes from capacity 2 to 3.
            Assert.AreEqual(Math.Max(capacity0, count), Capacity(t, size), name);
            if (count <= capacity0) {
                Assert.AreEqual((IntPtr)first, (IntPtr)First(t), name + ": storage kept");
            }
            // Surplus vectors were destroyed: their headers are zeroed.
            for (int i = count; depth > 0 && i < size0; i++) {
                Assert.AreEqual(0, *(int*)(first + i * 24 + 12), name + ": surplus " + i);
            }
            // Changing the source after the assignment must not reach the target.
            Bump(right, depth);
            Assert.AreEqual(expected, Show(t, depth), name + ": deep copy");
        }
    }

    [Test]
    public void ReserveFloatVectorResetsAndEnforcesTheLimit() {
        byte* v = Vec(new float[] { 1, 2 }, 2);
        // Reserving 0 answers false and leaves first, last and end all null, dropping the two
        // floats.
        Assert.IsFalse(Reserve((std.FloatVector*)v, 0));
        Assert.AreEqual(new[] { 0, 0, 0 }, new[] { *(int*)(v + 12), *(int*)(v + 16), *(int*)(v + 20) });
        // Reserving 5 answers true with a fresh, empty block of capacity 5.
        Assert.IsTrue(Reserve((std.FloatVector*)v, 5));
        Assert.AreNotEqual((IntPtr)0, (IntPtr)First(v));
        Assert.AreEqual((IntPtr)First(v), (IntPtr)Last(v));
        Assert.AreEqual(5, Capacity(v, 4));
        var p = (IntPtr)v;
        // An oversized request throws with this message and still leaves first null.
        var e = Assert.Throws<InvalidOperationException>(() => Reserve((std.FloatVector*)p, 0x40000000u));
        Assert.AreEqual("vector<T> too long", e.Message);
        Assert.AreEqual((IntPtr)0, (IntPtr)First(v));
    }

    [Test]
    public void AssignFloatVectorCoversEachCase() {
        CheckAssign(Module.Fn("AssignFloatVector", typeof(std.FloatVector*), typeof(std.FloatVector*)), 0);
    }

    [Test]
    public void AssignFloatVectorListCoversEachCaseAndCopiesDeep() {
        CheckAssign(Module.Fn("AssignFloatVectorList", typeof(std.FloatVectorList*), typeof(std.FloatVectorList*)), 1);
    }

    [Test]
    public void AssignFloatVectorTableCoversEachCaseAndCopiesDeep() {
        CheckAssign(Module.Fn("AssignFloatVectorTable", typeof(std.FloatVectorTable*), typeof(std.FloatVectorTable*)), 2);
    }

    [Test]
    public void GetVectorItemAddressesElementsInRange() {
        byte* floats = Vec(new float[] { 1, 2, 3 }, 3);
        // Item 2 of floats lies 2 × 4 = 8 bytes past first.
        float* item = FloatAt((std.FloatVector*)floats, 2);
        Assert.AreEqual((IntPtr)(First(floats) + 8), (IntPtr)item);
        Assert.AreEqual(3f, *item);
        byte* rows = Vec(Data(1, 3, 1), 3);
        var row = (byte*)RowAt((std.FloatVectorList*)rows, 2);
        // Row 2 lies 2 × 24 = 48 bytes past first and, by Data's pattern, holds [30].
        Assert.AreEqual((IntPtr)(First(rows) + 48), (IntPtr)row);
        Assert.AreEqual("[30]", Show(row, 0));
        byte* tables = Vec(Data(2, 2, 1), 2);
        // Tables also step 24 bytes per item, since each element is a vector header.
        Assert.AreEqual((IntPtr)(First(tables) + 24), (IntPtr)TableAt((std.FloatVectorTable*)tables, 1));
    }

    [Test]
    public void IteratorsSpanTheVectorAndCountItsElements() {
        // Capacity 8 with 5 items keeps end apart from last, so End must report last. The header's
        // first int is pointed at the vector itself so the iterators' first word can be matched.
        byte* v = Vec(new float[] { 1, 2, 3, 4, 5 }, 8);
        *(byte**)v = v;
        long begin, end;
        // Each iterator is two 4-byte words in an 8-byte local: the header's first int, then an
        // element pointer. Begin and End return the buffer they were given.
        Assert.AreEqual((IntPtr)(&begin), (IntPtr)Begin((std.FloatVector*)v, (std.FloatVectorIterator*)&begin));
        Assert.AreEqual((IntPtr)(&end), (IntPtr)End((std.FloatVector*)v, (std.FloatVectorIterator*)&end));
        Assert.AreEqual((IntPtr)v, (IntPtr)((byte**)&begin)[0]);
        Assert.AreEqual((IntPtr)First(v), (IntPtr)((byte**)&begin)[1]);
        Assert.AreEqual((IntPtr)v, (IntPtr)((byte**)&end)[0]);
        Assert.AreEqual((IntPtr)Last(v), (IntPtr)((byte**)&end)[1]);
        // Gives the element distance from the second iterator to the first: 20 bytes / 4 = 5, and
        // -5 the other way round.
        Assert.AreEqual(5, Count((std.jj*)&end, (std.jm*)&begin));
        Assert.AreEqual(-5, Count((std.jj*)&begin, (std.jm*)&end));
    }

    [Test]
    public void FillAndCopyFloatsReturnTheFarEnd() {
        float* a = stackalloc float[] { 1, 2, 3, 4, 5, 0, 0, 0 };
        float nine = 9;
        // Overlapping move to the right, ending at a + 7.
        Assert.AreEqual((IntPtr)(a + 2), (IntPtr)MoveBack(a, a + 5, a + 7));
        // Copies [3,4,5] from a + 4 to the front and returns one past the last float written.
        Assert.AreEqual((IntPtr)(a + 3), (IntPtr)CopyTo(null, a + 4, a + 7, a));
        // Writes three 9s from a + 5 and returns a + 8; with a count of 0 it writes nothing and
        // returns its start.
        Assert.AreEqual((IntPtr)(a + 8), (IntPtr)Fill(null, a + 5, 3, &nine));
        Assert.AreEqual((IntPtr)a, (IntPtr)Fill(null, a, 0, &nine));
        var result = new float[8];
        for (int i = 0; i < 8; i++) {
            result[i] = a[i];
        }
        Assert.AreEqual(new float[] { 3, 4, 5, 2, 3, 9, 9, 9 }, result);
    }

    [Test]
    public void CopyVectorsBackwardShiftsOverlappingRows() {
        // Three rows, [1,2], [3] and [], in a block of capacity 3.
        byte* rows = Vec(new object[] { new float[] { 1, 2 }, new float[] { 3 }, new float[0] }, 3);
        var first = (std.FloatVector*)First(rows);
        // Rows 0 and 1 are copied so they end at row 3, working back from the end so row 1 is read
        // before it is overwritten. The new start, row 1, is returned.
        var result = RowsBack(first, (std.FloatVector*)((byte*)first + 48), (std.FloatVector*)((byte*)first + 72));
        Assert.AreEqual((IntPtr)((byte*)first + 24), (IntPtr)result);
        Assert.AreEqual("[[1,2],[1,2],[3]]", Show(rows, 1));
        // Changing row 0 leaves row 1 as it was, so the copy has its own floats.
        Bump(First(rows), 0);
        Assert.AreEqual("[[101,102],[1,2],[3]]", Show(rows, 1));
    }

    [Test]
    public void MedianOfThreeUintSortsEveryOrder() {
        // All six orders of three distinct values plus one with a duplicate; each call must leave
        // its three values ascending.
        uint[][] orders = { new uint[] { 1, 2, 3 }, new uint[] { 1, 3, 2 }, new uint[] { 2, 1, 3 }, new uint[] { 2, 3, 1 }, new uint[] { 3, 1, 2 }, new uint[] { 3, 2, 1 }, new uint[] { 2, 1, 1 } };
        foreach (var order in orders) {
            var a = (uint[])order.Clone();
            fixed (uint* p = a) {
                Median3(p, p + 1, p + 2);
            }
            Assert.AreEqual(order.OrderBy(x => x).ToArray(), a, string.Join(",", order));
        }
    }

    [Test]
    public void MedianOfNineUintUsesStepSixForCount47() {
        // The values fall from 100 to 53, so each triple starts in descending order.
        var a = Enumerable.Range(0, 48).Select(i => (uint)(100 - i)).ToArray();
        var expected = (uint[])a.Clone();
        // Triples (0,6,12), (18,24,30), (35,41,47), then the medians (6,24,41).
        int[] at = { 0, 6, 12, 18, 24, 30, 35, 41, 47 };
        // The triples become 88,94,100 at (0,6,12), 70,76,82 at (18,24,30) and 53,59,65 at
        // (35,41,47). Sorting 94,76,59 at (6,24,41) then gives 59,76,94.
        uint[] values = { 88, 59, 100, 70, 76, 82, 53, 94, 65 };
        for (int i = 0; i < at.Length; i++) {
            expected[at[i]] = values[i];
        }
        fixed (uint* p = a) {
            // Positions are six apart: the first triple starts at 0, the middle one is centred on
            // 24 and the last ends at 47.
            Median9(p, p + 24, p + 47);
        }
        Assert.AreEqual(expected, a);
    }

    [Test]
    public void PartitionUintSplitsAroundTheEqualRun() {
        // A fixed seed keeps the rounds repeatable, and values 0 to 4 force runs of equal keys.
        var random = new Random(7);
        foreach (int n in new[] { 2, 12, 60 }) {
            for (int round = 0; round < 20; round++) {
                var a = Enumerable.Range(0, n).Select(i => (uint)random.Next(5)).ToArray();
                var input = string.Join(",", a);
                var sorted = a.OrderBy(x => x).ToArray();
                long pair;
                int pivotFirst, pivotLast;
                fixed (uint* p = a) {
                    // Partition writes the two bounds of the pivot run as two 4-byte pointers into
                    // the 8-byte pair and returns the pair.
                    Assert.AreEqual((IntPtr)(&pair), (IntPtr)Partition((std.UintPointerPair*)&pair, p, p + n));
                    pivotFirst = (int)(((uint**)&pair)[0] - p);
                    pivotLast = (int)(((uint**)&pair)[1] - p);
                }
                // The run is never empty and lies inside the array; before it come only smaller
                // values, after it only larger ones.
                Assert.That(0 <= pivotFirst && pivotFirst < pivotLast && pivotLast <= n, input);
                uint pivot = a[pivotFirst];
                for (int i = 0; i < n; i++) {
                    Assert.That(i < pivotFirst ? a[i] < pivot : i < pivotLast ? a[i] == pivot : a[i] > pivot, input);
                }
                // Partitioning only moves values, so the sorted contents must not change.
                Assert.AreEqual(sorted, a.OrderBy(x => x).ToArray(), input);
            }
        }
    }

    [Test]
    public void InsertionSortUintSortsWithNewSmallestElements() {
        uint[] a = { 5, 3, 8, 1, 9, 2, 2, 0, 7 };
        fixed (uint* p = a) {
            // The third argument is passed as null. The 0 at index 7 is smaller than everything
            // before it and must travel to the front, and the two 2s test equal keys.
            InsertionSort(p, p + a.Length, null);
        }
        Assert.AreEqual(new uint[] { 0, 1, 2, 2, 3, 5, 7, 8, 9 }, a);
    }

    [Test]
    public void HeapSortUintLeavesAMaxHeap() {
        foreach (int n in new[] { 9, 10 }) {
            var a = Enumerable.Range(1, n).Select(i => (uint)i).ToArray();
            fixed (uint* p = a) {
                // Ascending input is the opposite of a max heap. With n = 10, the last parent,
                // index 4, has a lone left child; with n = 9 it has both children.
                HeapSort(p, p + n);
            }
            for (int i = 1; i < n; i++) {
                // Each element is no larger than its parent at (i - 1) / 2.
                Assert.That(a[(i - 1) / 2] >= a[i], string.Join(",", a));
            }
            Assert.AreEqual(Enumerable.Range(1, n).Select(i => (uint)i).ToArray(), a.OrderBy(x => x).ToArray());
        }
    }

    [Test]
    public void SiftDownUintFillsTheLoneLeftChildOfAnEvenBottom() {
        // Hole 0 goes down through index 2, whose only child is index 5 (bottom 6).
        uint[] a = { 0, 5, 9, 3, 4, 8 };
        fixed (uint* p = a) {
            // 9 moves up to 0 and 8 moves up to 2, leaving the hole at 5. The 1 stays there
            // because its parent now holds 8.
            SiftDown(p, 0, 6, 1);
        }
        Assert.AreEqual(new uint[] { 9, 5, 8, 3, 4, 1 }, a);
        // The value then climbs back over the leaf it replaced.
        uint[] b = { 0, 5, 9, 3, 4, 2 };
        fixed (uint* p = b) {
            // After the same moves, 2 rises to index 2. The 6 is larger than that parent, so the 2
            // drops back to 5 and the 6 stops under the 9.
            SiftDown(p, 0, 6, 6);
        }
        Assert.AreEqual(new uint[] { 9, 5, 6, 3, 4, 2 }, b);
    }
}
