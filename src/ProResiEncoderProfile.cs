/*
 * Wraps a 56-byte native encoder-profile record holding two pointer-sized fields followed by nine
 * 4-byte numeric fields. Only ownership of the block is handled here; the values are reached
 * through __Instance. Owned blocks come from AllocHGlobal, either empty from the public
 * constructor or holding a bitwise copy of an __Internal value, and are registered in
 * NativeToManagedMap. Wrappers over an existing pointer borrow it. Dispose drops the registration,
 * frees an owned block and zeroes __Instance.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Runtime.InteropServices;

    public unsafe class ProResiEncoderProfile : IDisposable
    {
        /// <summary>
        /// segmentSize ends at 48 + 4 = 52, so the 56-byte size leaves four trailing bytes and
        /// rounds the record to a multiple of eight.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr id;

            [FieldOffset(8)]
            internal global::System.IntPtr format;

            /// <summary>
            /// From this offset on, every field is four bytes wide, from resolution at 16 through
            /// segmentSize at 48.
            /// </summary>
            [FieldOffset(16)]
            internal uint resolution;

            [FieldOffset(20)]
            internal float frameRate;

            /// <summary>
            /// Kept as a 4-byte unsigned integer, matching the native field width.
            /// </summary>
            [FieldOffset(24)]
            internal uint interlaced;

            [FieldOffset(28)]
            internal float videoBitRate;

            [FieldOffset(32)]
            internal uint videoBufSize;

            [FieldOffset(36)]
            internal uint videoMinRate;

            [FieldOffset(40)]
            internal uint videoMaxRate;

            [FieldOffset(44)]
            internal uint gop;

            [FieldOffset(48)]
            internal uint segmentSize;
        }

        /// <summary>
        /// Maps each owned block's address to its wrapper until Dispose.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, ProResiEncoderProfile> NativeToManagedMap = new ConcurrentDictionary<global::System.IntPtr, ProResiEncoderProfile>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProResiEncoderProfile __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResiEncoderProfile(native.ToPointer(), skipVTables);
        }

        internal static ProResiEncoderProfile __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProResiEncoderProfile(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Allocates 56 bytes and copies the value bitwise, giving the wrapper its own copy.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        private ProResiEncoderProfile(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResiEncoderProfile(void* native, bool skipVTables = false)
        {
            // Null leaves __Instance at Zero, so Dispose does nothing for this wrapper.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProResiEncoderProfile()
        {
            // The allocated block is owned, but its fields are not set here.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResiEncoderProfile()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            // After the first Dispose, __Instance is Zero, so the finalizer or a repeat call
            // returns here.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ProResiEncoderProfile removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // Only an owned block is freed; borrowed memory stays with its owner.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
