/*
 * Defines four disposable wrappers around small native update records. Each record starts with a
 * ProResourceUpdateType at offset 0, followed by one payload: a build index, a pointer,
 * auto-advance state, or a stage-only flag. All four classes share one lifecycle. The public
 * constructor allocates an uncleared block and owns it, the struct overload copies a value into an
 * owned block, and the pointer overload views foreign memory without owning it. Each class
 * registers its owned blocks in its own NativeToManagedMap. Dispose removes them, frees them once
 * and zeroes __Instance. None of the classes expose properties, so fields are reached through each
 * class's __Internal.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace ProPresenterCore.ProCore.Interop
{
    public unsafe class ProSlideBuildIndexUpdateInfo : IDisposable
    {
        /// <summary>
        /// Two 4-byte fields with no padding, 8 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProResourceUpdateType type;

            [FieldOffset(4)]
            internal int buildIndex;
        }

        /// <summary>
        /// Separate from the maps of the other three classes, so an address is looked up only among
        /// wrappers of this type.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ProSlideBuildIndexUpdateInfo> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProSlideBuildIndexUpdateInfo>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Creates a non-owning view of an existing record. It is not added to the map, so a lookup
        /// by this address finds nothing unless an owning wrapper registered it.
        /// </summary>
        internal static ProSlideBuildIndexUpdateInfo __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProSlideBuildIndexUpdateInfo(native.ToPointer(), skipVTables);
        }

        internal static ProSlideBuildIndexUpdateInfo __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProSlideBuildIndexUpdateInfo(native, skipVTables);
        }

        /// <summary>
        /// Copies the 8-byte value into a new AllocHGlobal block, which the calling constructor
        /// then owns.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret.ToPointer() = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor must set __Instance first, because that address is the map key
        /// used here.
        /// </summary>
        private ProSlideBuildIndexUpdateInfo(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProSlideBuildIndexUpdateInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Allocates 8 bytes, and the contents are unspecified until written. The address is
        /// registered under this object.
        /// </summary>
        public ProSlideBuildIndexUpdateInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProSlideBuildIndexUpdateInfo()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The zero check makes repeat calls a no-op. Otherwise the owned block would reach
        /// FreeHGlobal twice.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProSlideBuildIndexUpdateInfo removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe class ProTimerUpdateInfo : IDisposable
    {
        /// <summary>
        /// The pointer at 8 forces 4 bytes of padding after the 4-byte type, which gives 16 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProResourceUpdateType type;

            /// <summary>
            /// Only the address is stored. This wrapper neither owns nor frees what it refers to.
            /// </summary>
            [FieldOffset(8)]
            internal global::System.IntPtr updatingTrigger;
        }

        internal static readonly ConcurrentDictionary<IntPtr, ProTimerUpdateInfo> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProTimerUpdateInfo>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static ProTimerUpdateInfo __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProTimerUpdateInfo(native.ToPointer(), skipVTables);
        }

        internal static ProTimerUpdateInfo __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProTimerUpdateInfo(native, skipVTables);
        }

        /// <summary>
        /// Copies the full 16-byte value, padding included, into a new owned block.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret.ToPointer() = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copied block owned so Dispose will free it, then registers it.
        /// </summary>
        private ProTimerUpdateInfo(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Keeps the given address without taking ownership. A null pointer leaves __Instance at
        /// zero.
        /// </summary>
        protected ProTimerUpdateInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Allocates an uncleared 16-byte block, so updatingTrigger is arbitrary until it is
        /// assigned.
        /// </summary>
        public ProTimerUpdateInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProTimerUpdateInfo()
        {
            Dispose(false);
        }

        /// <summary>
        /// Calls Dispose(true) and then SuppressFinalize, so the finalizer does not repeat the
        /// work.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the map entry, frees the 16 bytes only if owned, and zeroes __Instance.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProTimerUpdateInfo removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe class ProAutoAdvanceUpdateInfo : IDisposable
    {
        /// <summary>
        /// The type, willAutoAdvance and the two floats are all 4 bytes, packed at 0, 4, 8 and 12.
        /// That makes the Size 16 with no gap.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProResourceUpdateType type;

            /// <summary>
            /// A raw 4-byte integer field. No conversion to a C# bool happens in this class.
            /// </summary>
            [FieldOffset(4)]
            internal uint willAutoAdvance;

            [FieldOffset(8)]
            internal float progress;

            [FieldOffset(12)]
            internal float timeRemaining;
        }

        /// <summary>
        /// Holds only blocks that instances of this class allocated or copied.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ProAutoAdvanceUpdateInfo> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProAutoAdvanceUpdateInfo>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static ProAutoAdvanceUpdateInfo __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProAutoAdvanceUpdateInfo(native.ToPointer(), skipVTables);
        }

        internal static ProAutoAdvanceUpdateInfo __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProAutoAdvanceUpdateInfo(native, skipVTables);
        }

        /// <summary>
        /// Copies the 16-byte value into a new AllocHGlobal block.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret.ToPointer() = native;
            return ret.ToPointer();
        }

        private ProAutoAdvanceUpdateInfo(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProAutoAdvanceUpdateInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal memory is not zeroed, so progress and timeRemaining hold arbitrary bits
        /// until they are written.
        /// </summary>
        public ProAutoAdvanceUpdateInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProAutoAdvanceUpdateInfo()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs the same release steps whether it is reached from Dispose() or from the finalizer.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProAutoAdvanceUpdateInfo removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe class ProSlideOnStageDisplayOnlyUpdateInfo : IDisposable
    {
        /// <summary>
        /// The flag fills bytes 4–7 after the type, 8 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProResourceUpdateType type;

            // bool
            [FieldOffset(4)]
            internal uint stageOnly;
        }

        /// <summary>
        /// Per-class registry, keyed by the address of each owned 8-byte block.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ProSlideOnStageDisplayOnlyUpdateInfo> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProSlideOnStageDisplayOnlyUpdateInfo>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static ProSlideOnStageDisplayOnlyUpdateInfo __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProSlideOnStageDisplayOnlyUpdateInfo(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Produces an owned, registered copy of the given value.
        /// </summary>
        internal static ProSlideOnStageDisplayOnlyUpdateInfo __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProSlideOnStageDisplayOnlyUpdateInfo(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret.ToPointer() = native;
            return ret.ToPointer();
        }

        private ProSlideOnStageDisplayOnlyUpdateInfo(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProSlideOnStageDisplayOnlyUpdateInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Allocates, owns and registers an uncleared 8-byte block.
        /// </summary>
        public ProSlideOnStageDisplayOnlyUpdateInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProSlideOnStageDisplayOnlyUpdateInfo()
        {
            Dispose(false);
        }

        /// <summary>
        /// After this, the finalizer is suppressed and __Instance is zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A non-owning view only loses its address here; the memory is not freed.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProSlideOnStageDisplayOnlyUpdateInfo removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
