/*
 * Wraps the largest record in this set: a 104-byte native block carrying a transfer type, several
 * pointers, three float times, three 4-byte flags, two embedded ID structs, a layer value, a
 * reveal index and a final pointer. As with the other wrappers, the object allocates and owns the
 * block, owns a copy of a given struct, or views an existing pointer without owning it. No
 * accessors exist, so all fields are reached through __Internal at __Instance. Dispose frees only
 * the 104 bytes, never the memory that the pointer fields refer to.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using Pro.Common;
using ProPresenterCore.ProCore.Interop;

namespace ProPresenterCore.ProCore.Interop
{
    public unsafe class ProSlideElementTransfer : IDisposable
    {
        /// <summary>
        /// Layout trace: type at 0–3, padding at 4–7, stageMessage at 8–15, the three floats at
        /// 16–27, the three flags at 28–39, two pointers at 40–55, slideID at 56–71, elementID at
        /// 72–87, elementLayer at 88–91, textRevealIndex at 92–95 and performTransfer at 96–103.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 104)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            /// <summary>
            /// Placing this at 8 rather than 4 keeps the pointer 8-aligned, which leaves bytes 4–7
            /// unused.
            /// </summary>
            [FieldOffset(8)]
            internal global::System.IntPtr stageMessage;

            [FieldOffset(16)]
            internal float presentationVideoTimeRemaining;

            [FieldOffset(20)]
            internal float announcementVideoTimeRemaining;

            [FieldOffset(24)]
            internal float audioTimeRemaining;

            // bool
            [FieldOffset(28)]
            internal uint presentationVideoLooping;

            // bool
            [FieldOffset(32)]
            internal uint announcementVideoLooping;

            // bool
            [FieldOffset(36)]
            internal uint audioLooping;

            [FieldOffset(40)]
            internal global::System.IntPtr slideLink;

            [FieldOffset(48)]
            internal global::System.IntPtr activePlaylistItemLink;

            /// <summary>
            /// The ID struct is embedded by value, taking 16 bytes as the next offset shows, rather
            /// than referenced through a pointer. Copying this record therefore copies the IDs too.
            /// </summary>
            [FieldOffset(56)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal slideID;

            [FieldOffset(72)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal elementID;

            [FieldOffset(88)]
            internal global::ProPresenterCore.ProCore.Interop.ProSlideElementLayer elementLayer;

            [FieldOffset(92)]
            internal uint textRevealIndex;

            /// <summary>
            /// This is the last field; it ends at byte 104, which is why the Size is 104.
            /// </summary>
            [FieldOffset(96)]
            internal global::System.IntPtr performTransfer;
        }

        /// <summary>
        /// Holds only owned blocks. Views created from a pointer never appear here.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ProSlideElementTransfer> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProSlideElementTransfer>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static ProSlideElementTransfer __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProSlideElementTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProSlideElementTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProSlideElementTransfer(native, skipVTables);
        }

        /// <summary>
        /// Copies all 104 bytes, embedded IDs included. Pointer fields are copied as addresses
        /// only, so the copy shares their targets.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret.ToPointer() = native;
            return ret.ToPointer();
        }

        private ProSlideElementTransfer(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProSlideElementTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Allocates 104 uncleared bytes. Every pointer field is arbitrary until it is assigned.
        /// </summary>
        public ProSlideElementTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProSlideElementTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Zeroing __Instance last makes a second call, such as from the finalizer, return at the
        /// first check.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProSlideElementTransfer removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
