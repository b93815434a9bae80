/*
 * Wraps fixed-layout blocks of unmanaged memory that hold trigger transfer records, with one
 * wrapper class per record kind. Each class pairs an explicit-layout __Internal struct, whose
 * offsets and Size fix the bytes, with a wrapper that keeps the block's address in __Instance. A
 * wrapper either allocates and owns a block (the public constructor, or __CreateInstance from a
 * struct value, which copies it) or just wraps an address it was given. Owned wrappers are
 * registered by address in a per-class static NativeToManagedMap, and Dispose removes the entry,
 * frees an owned block with FreeHGlobal and zeroes __Instance.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed handle to one 16-byte record in unmanaged memory; whether Dispose frees that memory
    /// depends on which constructor made the handle.
    /// </summary>
    public unsafe class ProStageDocumentTransfer : IDisposable
    {
        /// <summary>
        /// type sits at bytes 0–3, stageDocumentSize at 4–7 and stageDocument at 8–15, for 16 bytes
        /// and no padding. Offsets are explicit, so reordering fields in source leaves the bytes
        /// unchanged, but editing an offset or Size changes what the other side of the boundary
        /// reads.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            [FieldOffset(4)]
            internal uint stageDocumentSize;

            [FieldOffset(8)]
            internal global::System.IntPtr stageDocument;
        }

        /// <summary>
        /// Static, shared by all threads and keyed by block address. Only the two allocating
        /// constructors add entries, so wrappers built from an existing pointer are never listed.
        /// The indexer store overwrites any entry with the same key. Because each entry strongly
        /// references its wrapper, an owned wrapper stays reachable until Dispose removes it, so
        /// Dispose must be called to release the block.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer>();

        protected int __PointerAdjustment;

        // Pointer to the native instance of this ProStageDocumentTransfer.
        public IntPtr __Instance { get; protected set; }

        protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated the block behind __Instance; Dispose frees memory
        /// solely in that case.
        /// </summary>
        protected bool __ownsNativeInstance;


        /// <summary>
        /// Wraps an address obtained elsewhere without copying, owning or registering it; a zero
        /// address yields a wrapper whose __Instance stays zero and whose Dispose returns at once.
        /// </summary>
        internal static ProStageDocumentTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Takes the record by value and returns a wrapper around a fresh heap copy, so later
        /// writes through the wrapper don't reach the caller's struct, and the reverse holds too.
        /// </summary>
        internal static global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer(native, skipVTables);
        }

        /// <summary>
        /// Allocates exactly sizeof(__Internal) bytes (16 for this record) and writes the whole
        /// struct into them; whoever receives the pointer must see that it is freed with
        /// FreeHGlobal.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor runs first and stores the copied block in __Instance, so the
        /// ownership flag and map entry below refer to the new address, not to anything the caller
        /// held.
        /// </summary>
        private ProStageDocumentTransfer(global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the pointer only. Ownership stays false and no map entry is made, so disposing
        /// this wrapper never frees the memory it points at.
        /// </summary>
        protected ProStageDocumentTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Gives an owned 16-byte block. AllocHGlobal doesn't zero memory, so every field must be
        /// written before the record is read. If AllocHGlobal throws, neither the flag nor a map
        /// entry is set.
        /// </summary>
        public ProStageDocumentTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Runs on the finalizer thread with disposing false; the cleanup steps are the same as
        /// explicit disposal.
        /// </summary>
        ~ProStageDocumentTransfer()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            // After explicit cleanup the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Idempotent: the zero check makes a second call, or a call on a wrapper built from a null
        /// pointer, return at once. The map entry is removed before the free, so the map never
        /// lists an address after this wrapper has freed it. The disposing flag doesn't change the
        /// steps. Only the record's own block is freed; memory that its pointer fields refer to is
        /// left alone.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProStageDocumentTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle to a 56-byte record in unmanaged memory, with the same ownership,
    /// registration and disposal rules as ProStageDocumentTransfer.
    /// </summary>
    public unsafe class ProLookTransfer : IDisposable
    {
        /// <summary>
        /// type sits at 0 and bytes 4–7 pad liveID to the 8-byte boundary at 8. lookID is embedded
        /// by value in 16–31 and lookName follows at 32. lookDataSize takes 40–43, leaving 44–47 as
        /// padding before lookData at 48–55, which ends exactly at the declared Size of 56.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            [FieldOffset(8)]
            internal global::System.IntPtr liveID;

            /// <summary>
            /// Embedded rather than pointed to: copying the record duplicates these identifier
            /// bytes, while the three IntPtr fields copy only addresses.
            /// </summary>
            [FieldOffset(16)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal lookID;

            [FieldOffset(32)]
            internal global::System.IntPtr lookName;

            [FieldOffset(40)]
            internal uint lookDataSize;

            [FieldOffset(48)]
            internal global::System.IntPtr lookData;
        }

        /// <summary>
        /// One map per wrapper class, so the same address could be listed here and in another
        /// class's map without the two colliding.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProLookTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProLookTransfer>();

        protected int __PointerAdjustment;

        // Pointer to the native instance of this ProLookTransfer.
        public IntPtr __Instance { get; protected set; }

        protected void*[] __OriginalVTables;

        /// <summary>
        /// Set only by the two allocating constructors; a wrapper over a borrowed pointer leaves it
        /// false.
        /// </summary>
        protected bool __ownsNativeInstance;


        /// <summary>
        /// The returned wrapper is only a view of native memory and must not be used after that
        /// memory is released by whoever owns it.
        /// </summary>
        internal static ProLookTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProLookTransfer(native.ToPointer(), skipVTables);
        }

        internal static global::ProPresenterCore.ProCore.Interop.ProLookTransfer __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProLookTransfer.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProLookTransfer(native, skipVTables);
        }

        /// <summary>
        /// Copies all 56 bytes, including lookID, but whatever liveID, lookName and lookData point
        /// at is shared with the source, not duplicated.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProLookTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProLookTransfer.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProLookTransfer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership is set here, after the chained constructor returns, so the copied block is
        /// freed by this wrapper's Dispose.
        /// </summary>
        private ProLookTransfer(global::ProPresenterCore.ProCore.Interop.ProLookTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null argument leaves __Instance at IntPtr.Zero, which Dispose treats as nothing to
        /// clean up.
        /// </summary>
        protected ProLookTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Each call gets a distinct block, and the wrapper is listed under its address as soon as
        /// the allocation succeeds.
        /// </summary>
        public ProLookTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProLookTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProLookTransfer()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A wrapper from __CreateInstance(IntPtr) reaches this with a nonzero address, removes a
        /// key it never added (TryRemove then just returns false) and skips the free.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProLookTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle to a 32-byte record; it is created, registered and disposed the same way as
    /// the other transfer wrappers here.
    /// </summary>
    public unsafe class ProMaskSlideTransfer : IDisposable
    {
        /// <summary>
        /// No padding follows type: maskID is embedded at 4–19, maskSlideDataSize at 20–23 and
        /// maskSlideData at the 8-aligned slot 24–31, giving 32 bytes. The identifier starts at
        /// offset 4 here but at 16 in ProLookTransfer, so the two records' identifiers cannot be
        /// read at a shared offset.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 32)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            [FieldOffset(4)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal maskID;

            [FieldOffset(20)]
            internal uint maskSlideDataSize;

            [FieldOffset(24)]
            internal global::System.IntPtr maskSlideData;
        }

        /// <summary>
        /// Keyed by the address of each owned 32-byte block; borrowed addresses never appear.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer>();

        protected int __PointerAdjustment;

        // Pointer to the native instance of this ProMaskSlideTransfer.
        public IntPtr __Instance { get; protected set; }

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;


        /// <summary>
        /// Borrowing path: no copy is made and the wrapper does not own the memory behind the
        /// address.
        /// </summary>
        internal static ProMaskSlideTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer(native.ToPointer(), skipVTables);
        }

        internal static global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer(native, skipVTables);
        }

        /// <summary>
        /// Copies the 32 bytes, including the embedded maskID, in one struct assignment;
        /// maskSlideData is copied as an address only.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The block comes from __CopyValue; because ownership is set here, this wrapper's Dispose
        /// frees it.
        /// </summary>
        private ProMaskSlideTransfer(global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The null check keeps __Instance at IntPtr.Zero, which every later path treats as nothing
        /// to free.
        /// </summary>
        protected ProMaskSlideTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal leaves the 32 bytes unset, so type, maskID and the size and pointer must
        /// all be written before the record is used.
        /// </summary>
        public ProMaskSlideTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProMaskSlideTransfer()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(true) and the finalizer's Dispose(false) take identical steps; only the 32-byte
        /// block is released.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProMaskSlideTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle to a 56-byte record, following the same ownership and disposal rules as the
    /// other wrappers here.
    /// </summary>
    public unsafe class ProAltSlideTransfer : IDisposable
    {
        /// <summary>
        /// type is at 0 with 4–7 padding, then lookID at 8 and screenID at 16. screenWidth and
        /// screenHeight share one 8-byte slot at 24–27 and 28–31. originalSlide is at 32,
        /// altSlideDataSize at 40–43 with 44–47 padding, and altSlideData at 48–55, for 56 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            /// <summary>
            /// Held as an address here, unlike the embedded ProUUID lookID in ProLookTransfer, so
            /// copying this record shares the identifier's memory instead of duplicating it.
            /// </summary>
            [FieldOffset(8)]
            internal global::System.IntPtr lookID;

            [FieldOffset(16)]
            internal global::System.IntPtr screenID;

            [FieldOffset(24)]
            internal uint screenWidth;

            [FieldOffset(28)]
            internal uint screenHeight;

            [FieldOffset(32)]
            internal global::System.IntPtr originalSlide;

            [FieldOffset(40)]
            internal uint altSlideDataSize;

            [FieldOffset(48)]
            internal global::System.IntPtr altSlideData;
        }

        /// <summary>
        /// Entries are added only for blocks this class allocates, and each is removed again in
        /// Dispose.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer>();

        protected int __PointerAdjustment;

        // Pointer to the native instance of this ProAltSlideTransfer.
        public IntPtr __Instance { get; protected set; }

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;


        /// <summary>
        /// Wraps a native address without copying it; the caller keeps responsibility for that
        /// memory.
        /// </summary>
        internal static ProAltSlideTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer(native.ToPointer(), skipVTables);
        }

        internal static global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer(native, skipVTables);
        }

        /// <summary>
        /// One 56-byte struct assignment; the four pointer fields keep pointing at the same targets
        /// as in the source struct.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProAltSlideTransfer(global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProAltSlideTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The block is unset after allocation, so all fields, including the width and height, must
        /// be written before the record is read.
        /// </summary>
        public ProAltSlideTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProAltSlideTransfer()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposal releases only the 56-byte block; memory behind lookID, screenID, originalSlide
        /// and altSlideData stays with whoever allocated it.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProAltSlideTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle to a 40-byte record, created, registered and disposed like the other transfer
    /// wrappers here.
    /// </summary>
    public unsafe class ProCCLISlideTransfer : IDisposable
    {
        /// <summary>
        /// screenWidth and screenHeight follow type directly at 4 and 8, and bytes 12–15 pad
        /// originalSlide to 16. ccliSlideDataSize takes 24–27 with 28–31 padding, and ccliSlideData
        /// fills 32–39, so the record is 40 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 40)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            [FieldOffset(4)]
            internal uint screenWidth;

            [FieldOffset(8)]
            internal uint screenHeight;

            [FieldOffset(16)]
            internal global::System.IntPtr originalSlide;

            [FieldOffset(24)]
            internal uint ccliSlideDataSize;

            [FieldOffset(32)]
            internal global::System.IntPtr ccliSlideData;
        }

        /// <summary>
        /// Static and shared across threads; ConcurrentDictionary lets the finalizer thread remove
        /// entries while other threads add them.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer>();

        protected int __PointerAdjustment;

        // Pointer to the native instance of this ProCCLISlideTransfer.
        public IntPtr __Instance { get; protected set; }

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;


        /// <summary>
        /// Borrowing path: the returned wrapper does not own the memory and is not listed in the
        /// map.
        /// </summary>
        internal static ProCCLISlideTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer(native.ToPointer(), skipVTables);
        }

        internal static global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer(native, skipVTables);
        }

        /// <summary>
        /// Copies the 40 bytes by value; originalSlide and ccliSlideData still point at the
        /// caller's data afterwards.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProCCLISlideTransfer(global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProCCLISlideTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Each new wrapper owns a fresh 40-byte block and is listed under its address until
        /// disposed.
        /// </summary>
        public ProCCLISlideTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProCCLISlideTransfer()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to call more than once: the first call zeroes __Instance, so later calls return at
        /// the check.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProCCLISlideTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle to a 56-byte record, with the same ownership and disposal rules as the other
    /// wrappers here.
    /// </summary>
    public unsafe class ProNextCueTransfer : IDisposable
    {
        /// <summary>
        /// nextHandle is a 64-bit value at 8, so bytes 4–7 pad after type. nextCueSize at 16–19
        /// precedes nextCueData at 24, and clientData takes 32–39. triggerOptionsSize at 40–43 and
        /// triggerOptionsData at 48–55 end the 56-byte record.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            /// <summary>
            /// A plain 64-bit number rather than a pointer, so copying and disposal treat it purely
            /// as data.
            /// </summary>
            [FieldOffset(8)]
            internal ulong nextHandle;

            [FieldOffset(16)]
            internal uint nextCueSize;

            [FieldOffset(24)]
            internal global::System.IntPtr nextCueData;

            [FieldOffset(32)]
            internal global::System.IntPtr clientData;

            [FieldOffset(40)]
            internal uint triggerOptionsSize;

            [FieldOffset(48)]
            internal global::System.IntPtr triggerOptionsData;
        }

        /// <summary>
        /// Holds only owned 56-byte blocks, keyed by address; Dispose removes each entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer>();

        protected int __PointerAdjustment;

        // Pointer to the native instance of this ProNextCueTransfer.
        public IntPtr __Instance { get; protected set; }

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;


        internal static ProNextCueTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer(native.ToPointer(), skipVTables);
        }

        internal static global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer(native, skipVTables);
        }

        /// <summary>
        /// The three pointer fields are copied as addresses, so the copy and the source refer to
        /// the same cue data, client data and option data.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProNextCueTransfer(global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProNextCueTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The 56-byte block starts unset, so nextHandle and every size and pointer must be written
        /// before the record is read.
        /// </summary>
        public ProNextCueTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProNextCueTransfer()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Freeing the record does not touch nextCueData, clientData or triggerOptionsData; their
        /// targets belong to whoever supplied them.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProNextCueTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle to an 80-byte record, created and disposed like the other transfer wrappers
    /// here.
    /// </summary>
    public unsafe class ProRemoteStageSlideDataTransfer : IDisposable
    {
        /// <summary>
        /// After type and padding, slideAddress and the three current* pointers sit at 8, 16, 24
        /// and 32. nextID embeds a ProUUID at 40–55, then nextText, nextNotes and nextRTFNotes take
        /// 56, 64 and 72, giving 80 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 80)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            [FieldOffset(8)]
            internal global::System.IntPtr slideAddress;

            [FieldOffset(16)]
            internal global::System.IntPtr currentText;

            [FieldOffset(24)]
            internal global::System.IntPtr currentNotes;

            [FieldOffset(32)]
            internal global::System.IntPtr currentRTFNotes;

            /// <summary>
            /// The only field embedded by value; a struct copy duplicates it but shares the targets
            /// of all seven pointer fields.
            /// </summary>
            [FieldOffset(40)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal nextID;

            [FieldOffset(56)]
            internal global::System.IntPtr nextText;

            [FieldOffset(64)]
            internal global::System.IntPtr nextNotes;

            [FieldOffset(72)]
            internal global::System.IntPtr nextRTFNotes;
        }

        /// <summary>
        /// Keyed by the address of each owned 80-byte block; wrappers over borrowed pointers are
        /// absent.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer>();

        protected int __PointerAdjustment;

        // Pointer to the native instance of this ProRemoteStageSlideDataTransfer.
        public IntPtr __Instance { get; protected set; }

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;


        internal static ProRemoteStageSlideDataTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer(native.ToPointer(), skipVTables);
        }

        internal static global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer(native, skipVTables);
        }

        /// <summary>
        /// One 80-byte struct assignment; none of the memory referenced by the pointer fields is
        /// copied.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProRemoteStageSlideDataTransfer(global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProRemoteStageSlideDataTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal leaves all 80 bytes unset, so each pointer field must be set, to zero if it
        /// has no target, before the record is read.
        /// </summary>
        public ProRemoteStageSlideDataTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProRemoteStageSlideDataTransfer()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the 80-byte block is freed; the memory behind its seven pointer fields stays with
        /// whoever allocated it.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProRemoteStageSlideDataTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle to a 40-byte record, following the same ownership and disposal rules as the
    /// other wrappers here.
    /// </summary>
    public unsafe class ProMacroTransfer : IDisposable
    {
        /// <summary>
        /// type, then 4 padding bytes, then macroID at 8 and macroName at 16. macroSize takes 24–27
        /// and 28–31 pad macro to 32–39, for 40 bytes. macroID is an address here, not an embedded
        /// ProUUID.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 40)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            [FieldOffset(8)]
            internal global::System.IntPtr macroID;

            [FieldOffset(16)]
            internal global::System.IntPtr macroName;

            [FieldOffset(24)]
            internal uint macroSize;

            [FieldOffset(32)]
            internal global::System.IntPtr macro;
        }

        /// <summary>
        /// Lists owned 40-byte blocks only; each is removed when its wrapper is disposed.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProMacroTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProMacroTransfer>();

        protected int __PointerAdjustment;

        // Pointer to the native instance of this ProMacroTransfer.
        public IntPtr __Instance { get; protected set; }

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;


        internal static ProMacroTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProMacroTransfer(native.ToPointer(), skipVTables);
        }

        internal static global::ProPresenterCore.ProCore.Interop.ProMacroTransfer __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProMacroTransfer.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProMacroTransfer(native, skipVTables);
        }

        /// <summary>
        /// Copies the 40 bytes; macroID, macroName and macro keep pointing at the source's memory.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProMacroTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProMacroTransfer.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProMacroTransfer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProMacroTransfer(global::ProPresenterCore.ProCore.Interop.ProMacroTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProMacroTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The 40-byte block starts unset and must be filled before the record is read.
        /// </summary>
        public ProMacroTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProMacroTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProMacroTransfer()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Later calls return at the zero check; the memory behind macroID, macroName and macro is
        /// never freed here.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProMacroTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle to a 16-byte record with the same shape as ProStageDocumentTransfer, using
    /// the same lifetime rules.
    /// </summary>
    public unsafe class ProNewActionTransfer : IDisposable
    {
        /// <summary>
        /// type at 0–3, newActionDataSize at 4–7 and newActionData at 8–15, for 16 bytes and no
        /// padding.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            [FieldOffset(4)]
            internal uint newActionDataSize;

            [FieldOffset(8)]
            internal global::System.IntPtr newActionData;
        }

        /// <summary>
        /// Static per class, keyed by the address of each owned 16-byte block.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer>();

        protected int __PointerAdjustment;

        // Pointer to the native instance of this ProNewActionTransfer.
        public IntPtr __Instance { get; protected set; }

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;


        internal static ProNewActionTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer(native.ToPointer(), skipVTables);
        }

        internal static global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer(native, skipVTables);
        }

        /// <summary>
        /// Copies the 16 bytes; newActionData keeps pointing at the caller's buffer.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProNewActionTransfer(global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProNewActionTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Owns a fresh 16-byte block, unset until written, and is listed in the map until
        /// disposed.
        /// </summary>
        public ProNewActionTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProNewActionTransfer()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the map entry, frees the block only when owned, and zeroes __Instance so
        /// repeated calls do nothing; the buffer behind newActionData is never freed here.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProNewActionTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
