/*
 * Nine managed wrappers each manage one fixed-size unmanaged block, whose layout is given by a
 * nested explicit-layout __Internal struct. A wrapper gets its block in one of three ways. The
 * public constructor allocates a fresh block, __CreateInstance with a struct value allocates a
 * block and copies the value into it, and __CreateInstance with an IntPtr only adopts an existing
 * address. Allocated blocks are marked as owned and entered in the class's static
 * NativeToManagedMap under their address, while adopted ones are neither. Dispose, called directly
 * or from the finalizer, drops the map entry, frees the block only when owned, and zeroes
 * __Instance so that later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;
using ProPresenterCore.ProCore.Interop;
using Google.Protobuf;
using Pro.SerializationInterop;

namespace ProPresenterCore.ProCore.Interop
{
    // ---- ProTestPatternPixelsTransfer ---------------------------------
    public unsafe class ProTestPatternPixelsTransfer : IDisposable
    {
        /// <summary>
        /// The 24-byte block holds the transfer type at offset 0, three 32-bit values at 4, 8 and
        /// 12, and a pointer at 16 that fills bytes 16 to 23 when pointers are eight bytes.
        /// sizeof(__Internal) returns this declared 24, and that is what every allocation below
        /// requests.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            /// <summary>
            /// Every __Internal in this file puts its ProTriggerTransferType at offset 0, so the
            /// tag sits at the same place in any of these blocks.
            /// </summary>
            [FieldOffset(0)] internal ProTriggerTransferType type;
            [FieldOffset(4)] internal uint pixelWidth;
            [FieldOffset(8)] internal uint pixelHeight;
            [FieldOffset(12)] internal uint pixelStride;
            /// <summary>
            /// Only the address is stored, so copying or freeing the struct never copies or frees
            /// the memory it points to.
            /// </summary>
            [FieldOffset(16)]internal System.IntPtr pixels;
        }

        /// <summary>
        /// Address of the unmanaged block. IntPtr.Zero means there is no block, which is the case
        /// after Dispose or when the pointer constructor was given null.
        /// </summary>
        public IntPtr __Instance { get; protected set; }
        protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all instances and all threads of this class and keyed by block address. Only
        /// owned blocks are entered, and assigning the same address again replaces the earlier
        /// wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTestPatternPixelsTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTestPatternPixelsTransfer>();
        protected void*[] __OriginalVTables;

        /// <summary>
        /// Set only for blocks allocated in this class; it decides whether Dispose frees __Instance
        /// or merely lets go of it.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing address without copying, owning or registering it, so freeing that
        /// memory stays with the caller. IntPtr.Zero yields a wrapper whose __Instance stays zero.
        /// </summary>
        internal static ProTestPatternPixelsTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProTestPatternPixelsTransfer(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Copies the given struct value into a fresh block owned by the new wrapper, so later
        /// edits to the caller's struct do not reach that block.
        /// </summary>
        internal static ProTestPatternPixelsTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProTestPatternPixelsTransfer(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes, 24 for this type, and writes the whole struct into
        /// them in one bit-for-bit assignment. Pointer fields are copied as addresses, so the new
        /// block and the source point at the same memory. AllocHGlobal throws rather than returning
        /// zero when it cannot allocate.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) (void*) ret) = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor runs first and sets __Instance to the copy, so the ownership
        /// flag and the map entry below refer to that new block.
        /// </summary>
        private ProTestPatternPixelsTransfer(global::ProPresenterCore.ProCore.Interop.ProTestPatternPixelsTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the address as given. A null pointer returns early, leaving __Instance zero so
        /// that Dispose does nothing.
        /// </summary>
        protected ProTestPatternPixelsTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not clear memory, so every field holds leftover bytes until it is
        /// written through __Instance cast to __Internal*.
        /// </summary>
        public ProTestPatternPixelsTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization. It takes
        /// the same release path, so an owned block is still freed.
        /// </summary>
        ~ProTestPatternPixelsTransfer()
        {
            Dispose(false);
        }

        /// <summary>
        /// SuppressFinalize comes after the release so that the finalizer does not repeat it. A
        /// second Dispose call returns at once because __Instance is already zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The zero check makes repeated calls harmless. The disposing flag does not change what
        /// happens.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProTestPatternPixelsTransfer __dummy;
            // Removal happens while __Instance still holds the key. It drops whatever entry is
            // stored under this address and returns false when there is none.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Adopted blocks are left to whoever allocated them. The memory behind the pointer
            // fields is never released here.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing marks the wrapper as released, which the check at the top relies on.
            __Instance = IntPtr.Zero;
        }
    }

    // ---- ProTransitionTransfer ----------------------------------------
    public unsafe class ProTransitionTransfer : IDisposable
    {
        /// <summary>
        /// The 24-byte block holds the type at 0, a ProLayerIndex at 4, a 32-bit value at 8 and a
        /// pointer at 16. Bytes 12 to 15 belong to no field, which places the pointer on an
        /// eight-byte boundary.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)] internal ProTriggerTransferType type;
            [FieldOffset(4)] internal ProLayerIndex mediaLayer;
            /// <summary>
            /// Held beside transitionData as a plain number. This class neither reads nor writes
            /// either of them.
            /// </summary>
            [FieldOffset(8)] internal uint transitionDataSize;
            [FieldOffset(16)]internal System.IntPtr transitionData;
        }

        public IntPtr __Instance { get; protected set; }
        protected int __PointerAdjustment;
        /// <summary>
        /// Separate from every other class's map, so wrappers of different types can register the
        /// same address at once.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTransitionTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTransitionTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Borrowing path: the wrapper neither owns nor registers the address, so its Dispose only
        /// zeroes __Instance.
        /// </summary>
        internal static ProTransitionTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProTransitionTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProTransitionTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProTransitionTransfer(native, skipVTables);
        }

        /// <summary>
        /// Example: sizeof(__Internal) is 24 here, so 24 bytes are allocated and the struct,
        /// including its unused bytes 12 to 15, is written over them.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) (void*) ret) = native;
            return ret.ToPointer();
        }

        private ProTransitionTransfer(global::ProPresenterCore.ProCore.Interop.ProTransitionTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership is set only after the chained constructor has stored the copied address.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProTransitionTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// A fresh block starts with unspecified contents, including the type tag at offset 0.
        /// </summary>
        public ProTransitionTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProTransitionTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release follows the same order as in every wrapper here: check for zero, drop the map
        /// entry, free the block if owned, then clear the address.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProTransitionTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    // ---- ProPropCueTransfer -------------------------------------------
    public unsafe class ProPropCueTransfer : IDisposable
    {
        /// <summary>
        /// Layout of the 56-byte block: type at 0, pointers at 8 and 16, a 64-bit handle at 24, a
        /// 32-bit value at 32, and pointers at 40 and 48. Bytes 36 to 39 belong to no field and
        /// keep propCue eight-byte aligned.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        public struct __Internal
        {
            [FieldOffset(0)] internal ProTriggerTransferType type;
            [FieldOffset(8)] internal System.IntPtr propID;
            [FieldOffset(16)]internal System.IntPtr propName;
            /// <summary>
            /// A plain 64-bit number rather than an address, so neither copying nor Dispose treats
            /// it as memory to manage.
            /// </summary>
            [FieldOffset(24)]internal ulong propCueHandle;
            [FieldOffset(32)]internal uint propCueSize;
            [FieldOffset(40)]internal System.IntPtr propCue;
            /// <summary>
            /// Only the address is held. This class never reads, copies the target of, or frees
            /// clientData.
            /// </summary>
            [FieldOffset(48)]internal System.IntPtr clientData;
        }

        public IntPtr __Instance { get; protected set; }
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProPropCueTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProPropCueTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Yields an unowned wrapper whose Dispose leaves the adopted memory in place.
        /// </summary>
        internal static ProPropCueTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProPropCueTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProPropCueTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProPropCueTransfer(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // For this type 56 bytes are allocated. propID, propName, propCue and clientData are
            // carried over as addresses only, so both blocks then share those targets.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) (void*) ret) = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The wrapper is owned and registered once construction finishes, so the map returns it
        /// for the new address.
        /// </summary>
        private ProPropCueTransfer(global::ProPresenterCore.ProCore.Interop.ProPropCueTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProPropCueTransfer(void* native, bool skipVTables = false)
        {
            // With null, __Instance stays zero and the ownership flag stays false.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProPropCueTransfer()
        {
            // 56 uninitialized bytes, owned by this wrapper and entered in the map under their
            // address.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProPropCueTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Whether this runs directly or from the finalizer, the owned block is freed exactly once
        /// because __Instance is zeroed afterwards.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProPropCueTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    // ---- ProPlaylistCueTransfer ---------------------------------------
    public unsafe class ProPlaylistCueTransfer : IDisposable
    {
        /// <summary>
        /// The 64-byte block: type at 0 and ProPlaylistSourceType at 4, pointers at 8 and 16, a
        /// 32-bit value at 24, a 64-bit handle at 32, a 32-bit value at 40, and pointers at 48 and
        /// 56. Bytes 28 to 31 and 44 to 47 belong to no field, so cueHandle and cue both start on
        /// eight-byte boundaries.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 64)]
        public struct __Internal
        {
            [FieldOffset(0)] internal ProTriggerTransferType type;
            [FieldOffset(4)] internal ProPlaylistSourceType playlistSource;
            [FieldOffset(8)] internal System.IntPtr playlistID;
            [FieldOffset(16)]internal System.IntPtr playlistName;
            /// <summary>
            /// A four-byte unsigned field in bytes 24 to 27. This class stores whatever bits are
            /// written and does no conversion.
            /// </summary>
            [FieldOffset(24)]internal uint alwaysRetrigger;
            [FieldOffset(32)]internal ulong cueHandle;
            [FieldOffset(40)]internal uint cueSize;
            [FieldOffset(48)]internal System.IntPtr cue;
            [FieldOffset(56)]internal System.IntPtr clientData;
        }

        public IntPtr __Instance { get; protected set; }
        protected int __PointerAdjustment;
        /// <summary>
        /// Keyed by address alone, so an owned block is found again only through the wrapper that
        /// allocated it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProPlaylistCueTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProPlaylistCueTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProPlaylistCueTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProPlaylistCueTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProPlaylistCueTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProPlaylistCueTransfer(native, skipVTables);
        }

        /// <summary>
        /// Example: sizeof(__Internal) is 64 here, so AllocHGlobal(64) receives the whole struct in
        /// one assignment, with playlistID, playlistName, cue and clientData copied as addresses.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) (void*) ret) = native;
            return ret.ToPointer();
        }

        private ProPlaylistCueTransfer(global::ProPresenterCore.ProCore.Interop.ProPlaylistCueTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registration uses the copied block's address, never the caller's struct.
            NativeToManagedMap[__Instance] = this;
        }

        protected ProPlaylistCueTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProPlaylistCueTransfer()
        {
            // The block is allocated before the ownership flag and map entry, so both refer to a
            // valid address.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProPlaylistCueTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            // An already released or never-set wrapper stops here, before touching the map.
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProPlaylistCueTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    // ---- ProMessageSlideTransfer ---------------------------------------
    public unsafe class ProMessageSlideTransfer : IDisposable
    {
        /// <summary>
        /// The 48-byte block pairs each 32-bit value with the pointer after it: messageSize at 4
        /// with messageAction at 8, slideSize at 16 with slide at 24, and messageDataSize at 32
        /// with messageData at 40. Bytes 20 to 23 and 36 to 39 belong to no field.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 48)]
        public struct __Internal
        {
            [FieldOffset(0)] internal ProTriggerTransferType type;
            /// <summary>
            /// Uses the four bytes right after the type tag, so no unused bytes come before
            /// messageAction.
            /// </summary>
            [FieldOffset(4)] internal uint messageSize;
            [FieldOffset(8)] internal System.IntPtr messageAction;
            [FieldOffset(16)]internal uint slideSize;
            [FieldOffset(24)]internal System.IntPtr slide;
            [FieldOffset(32)]internal uint messageDataSize;
            [FieldOffset(40)]internal System.IntPtr messageData;
        }

        public IntPtr __Instance { get; protected set; }
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProMessageSlideTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProMessageSlideTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProMessageSlideTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // No copy is made here, so the wrapper reads and writes the caller's memory directly.
            return new ProMessageSlideTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProMessageSlideTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProMessageSlideTransfer(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // For this type 48 bytes are allocated. The three pointers are copied as addresses, so
            // their targets remain shared with the source struct.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) (void*) ret) = native;
            return ret.ToPointer();
        }

        private ProMessageSlideTransfer(global::ProPresenterCore.ProCore.Interop.ProMessageSlideTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProMessageSlideTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProMessageSlideTransfer()
        {
            // The block is registered at once, before any field is written.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProMessageSlideTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the 48-byte block is freed, never the memory that messageAction, slide or
        /// messageData point to.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProMessageSlideTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    // ---- ProTimerTransfer ---------------------------------------------
    public unsafe class ProTimerTransfer : IDisposable
    {
        /// <summary>
        /// The 56-byte block: type at 0, pointers at 8 and 16, a 32-bit value at 24, a pointer at
        /// 32, a ProTimerActionType at 40, a 32-bit value at 44, and a pointer at 48. Bytes 28 to
        /// 31 belong to no field and align timerConfiguration.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        public struct __Internal
        {
            [FieldOffset(0)] internal ProTriggerTransferType type;
            [FieldOffset(8)] internal System.IntPtr timerID;
            [FieldOffset(16)]internal System.IntPtr timerName;
            [FieldOffset(24)]internal uint timerConfigurationSize;
            [FieldOffset(32)]internal System.IntPtr timerConfiguration;
            /// <summary>
            /// Placed directly before timerSize, which starts at offset 44.
            /// </summary>
            [FieldOffset(40)]internal ProTimerActionType timerAction;
            [FieldOffset(44)]internal uint timerSize;
            [FieldOffset(48)]internal System.IntPtr timerData;
        }

        public IntPtr __Instance { get; protected set; }
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTimerTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTimerTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProTimerTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Adopting an address leaves the ownership flag false, so Dispose will not free it.
            return new ProTimerTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProTimerTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProTimerTransfer(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Example: 56 bytes are allocated and the struct lands in them. timerID, timerName,
            // timerConfiguration and timerData keep pointing at the source's memory.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) (void*) ret) = native;
            return ret.ToPointer();
        }

        private ProTimerTransfer(global::ProPresenterCore.ProCore.Interop.ProTimerTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // The map indexer overwrites any entry already stored under this address.
            NativeToManagedMap[__Instance] = this;
        }

        protected ProTimerTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProTimerTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProTimerTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removal from the map happens before the free, so the address is no longer listed by the
        /// time its memory is released.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProTimerTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    // ---- ProElementHasTextTransfer -------------------------------------
    public unsafe class ProElementHasTextTransfer : IDisposable
    {
        /// <summary>
        /// The 48-byte block holds the type at 0, four pointers at 8, 16, 24 and 32, and a 32-bit
        /// hasText at 40. Bytes 44 to 47 fill the size out to 48.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 48)]
        public struct __Internal
        {
            [FieldOffset(0)] internal ProTriggerTransferType type;
            [FieldOffset(8)] internal System.IntPtr elementID;
            [FieldOffset(16)]internal System.IntPtr elementName;
            [FieldOffset(24)]internal System.IntPtr slideLink;
            [FieldOffset(32)]internal System.IntPtr stageMessage;
            /// <summary>
            /// A four-byte unsigned value; this class stores whatever bits are written.
            /// </summary>
            [FieldOffset(40)]internal uint hasText;
        }

        public IntPtr __Instance { get; protected set; }
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProElementHasTextTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProElementHasTextTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProElementHasTextTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProElementHasTextTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProElementHasTextTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProElementHasTextTransfer(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // For this type 48 bytes are allocated. All four pointer fields are copied as
            // addresses only.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) (void*) ret) = native;
            return ret.ToPointer();
        }

        private ProElementHasTextTransfer(global::ProPresenterCore.ProCore.Interop.ProElementHasTextTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProElementHasTextTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProElementHasTextTransfer()
        {
            // The block is owned from the start, so this wrapper frees it when disposed.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProElementHasTextTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProElementHasTextTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // The strings or data behind elementID, elementName, slideLink and stageMessage are
            // not released here.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    // ---- ProStartMonitoringTransfer -----------------------------------
    public unsafe class ProStartMonitoringTransfer : IDisposable
    {
        /// <summary>
        /// The 32-byte block holds the type at 0, two pointers at 8 and 16, and a 64-bit handle at
        /// 24. ProStopMonitoringTransfer uses the same offsets, but the two wrapper classes keep
        /// separate maps and ownership.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 32)]
        public struct __Internal
        {
            [FieldOffset(0)] internal ProTriggerTransferType type;
            [FieldOffset(8)] internal System.IntPtr slideID;
            [FieldOffset(16)]internal System.IntPtr elementID;
            /// <summary>
            /// A 64-bit number stored as is. It is not an address, and nothing here follows it or
            /// frees it.
            /// </summary>
            [FieldOffset(24)]internal ulong handle;
        }

        public IntPtr __Instance { get; protected set; }
        protected int __PointerAdjustment;
        /// <summary>
        /// Entries here are never seen by the matching map in ProStopMonitoringTransfer.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProStartMonitoringTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProStartMonitoringTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProStartMonitoringTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProStartMonitoringTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProStartMonitoringTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProStartMonitoringTransfer(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // For this type 32 bytes are allocated. slideID and elementID are copied as addresses.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) (void*) ret) = native;
            return ret.ToPointer();
        }

        private ProStartMonitoringTransfer(global::ProPresenterCore.ProCore.Interop.ProStartMonitoringTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProStartMonitoringTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProStartMonitoringTransfer()
        {
            // 32 uninitialized bytes, owned and registered.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProStartMonitoringTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            // Repeated calls are harmless because the address is zeroed at the end of the first
            // call.
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProStartMonitoringTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    // ---- ProStopMonitoringTransfer ------------------------------------
    public unsafe class ProStopMonitoringTransfer : IDisposable
    {
        /// <summary>
        /// Same offsets and 32-byte size as ProStartMonitoringTransfer.__Internal, so a block laid
        /// out by one struct reads identically through the other.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 32)]
        public struct __Internal
        {
            [FieldOffset(0)] internal ProTriggerTransferType type;
            [FieldOffset(8)] internal System.IntPtr slideID;
            [FieldOffset(16)]internal System.IntPtr elementID;
            [FieldOffset(24)]internal ulong handle;
        }

        public IntPtr __Instance { get; protected set; }
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProStopMonitoringTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProStopMonitoringTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProStopMonitoringTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // The adopted address stays unregistered, so the map cannot return this wrapper.
            return new ProStopMonitoringTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProStopMonitoringTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProStopMonitoringTransfer(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // For this type 32 bytes are allocated, copied bit for bit from the given struct.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) (void*) ret) = native;
            return ret.ToPointer();
        }

        private ProStopMonitoringTransfer(global::ProPresenterCore.ProCore.Interop.ProStopMonitoringTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProStopMonitoringTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProStopMonitoringTransfer()
        {
            // The caller must fill every field, since AllocHGlobal leaves the contents
            // unspecified.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProStopMonitoringTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The block is freed only when it was allocated here. An adopted address is just
        /// forgotten.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProStopMonitoringTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
