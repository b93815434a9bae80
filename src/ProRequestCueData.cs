/*
 * Wraps a 16-byte native record that holds a cue buffer pointer and its int size, stored in
 * unmanaged memory. Owned records come from the public constructor or from copying an __Internal
 * value, and they are registered in a static map keyed by native address. Records wrapped from an
 * existing pointer are neither owned nor registered. Dispose frees owned memory once and clears
 * __Instance.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProRequestCueData : IDisposable
    {
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProRequestCueData> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProRequestCueData>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// cueSize is an int at offset 8, which leaves 4 padding bytes before the 16-byte end.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr cueBuffer;

            [FieldOffset(8)]
            internal int cueSize;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProRequestCueData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProRequestCueData((void*) native, skipVTables);
        }

        internal static ProRequestCueData __CreateInstance(ProRequestCueData.__Internal native, bool skipVTables = false)
        {
            return new ProRequestCueData(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct by value, so the copy points at the same target as cueBuffer rather
        /// than duplicating the buffer.
        /// </summary>
        private static void* __CopyValue(ProRequestCueData.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProRequestCueData.__Internal));
            *(ProRequestCueData.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        private ProRequestCueData(ProRequestCueData.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at IntPtr.Zero, so Dispose on that wrapper does
        /// nothing.
        /// </summary>
        protected ProRequestCueData(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProRequestCueData()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProRequestCueData.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProRequestCueData()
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
            ProRequestCueData __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Only owned blocks are freed, and memory behind a borrowed pointer stays with whoever
            // supplied it.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
