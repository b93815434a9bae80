/*
 * Wraps a 24-byte native configuration record holding three on/off flags and a pointer to a
 * password C string. Each field is exposed as a property that reads or writes the record in place
 * through __Instance, and each flag is stored as a 32-bit integer with zero meaning off. Owned
 * blocks come from AllocHGlobal, are registered in a static address map, and are freed once, on
 * Dispose or on finalization. Wrappers built from an existing pointer neither own nor register it.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using __Delegate = global::System.Delegate;
    using __IntPtr = global::System.IntPtr;

    public unsafe class ProNetServiceConfig : global::System.IDisposable
    {
        /// <summary>
        /// The offsets assume 8-byte pointers. The first flag takes bytes 0 to 3, bytes 4 to 7 are
        /// padding so the password pointer is aligned at 8, and the two remaining flags sit at 16
        /// and 20, ending at 24.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal uint remoteStageEnabled;

            [global::System.Runtime.InteropServices.FieldOffset(8)]
            internal global::System.IntPtr remoteStagePassword;

            [global::System.Runtime.InteropServices.FieldOffset(16)]
            internal uint remoteWebEnabled;

            [global::System.Runtime.InteropServices.FieldOffset(20)]
            internal uint slaveTriggerEnabled;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProNetServiceConfig> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProNetServiceConfig>();

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProNetServiceConfig __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProNetServiceConfig(native.ToPointer(), skipVTables);
        }

        internal static ProNetServiceConfig __CreateInstance(ProNetServiceConfig.__Internal native, bool skipVTables = false)
        {
            return new ProNetServiceConfig(native, skipVTables);
        }

        /// <summary>
        /// Copies the caller's record by value into a new 24-byte block. The password pointer is
        /// copied as an address, so both copies refer to the same string.
        /// </summary>
        private static void* __CopyValue(ProNetServiceConfig.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProNetServiceConfig.__Internal));
            *(ProNetServiceConfig.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProNetServiceConfig(ProNetServiceConfig.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrowed pointers are neither owned nor added to NativeToManagedMap, so Dispose leaves
        /// their memory alone.
        /// </summary>
        protected ProNetServiceConfig(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProNetServiceConfig()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProNetServiceConfig.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProNetServiceConfig()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The map entry must be removed before __Instance is zeroed, because the entry's key is
        /// that address.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProNetServiceConfig __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        public bool RemoteStageEnabled
        {
            get
            {
                // Any non-zero stored value reads as true, and a write always stores exactly 1 or
                // 0.
                return ((__Internal*)__Instance)->remoteStageEnabled != 0;
            }

            set
            {
                ((__Internal*)__Instance)->remoteStageEnabled = (uint) (value ? 1 : 0);
            }
        }

        /// <summary>
        /// Sent to the engine as a UTF-8 C string from the transfer allocator.
        /// </summary>
        public string RemoteStagePassword
        {
            get
            {
                // Each read converts the string at the currently stored pointer; nothing is cached
                // on the managed side.
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(((__Internal*)__Instance)->remoteStagePassword);
            }

            set
            {
                ((__Internal*)__Instance)->remoteStagePassword = global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringToCString(value);
            }
        }

        public bool RemoteWebEnabled
        {
            get
            {
                return ((__Internal*)__Instance)->remoteWebEnabled != 0;
            }

            set
            {
                ((__Internal*)__Instance)->remoteWebEnabled = (uint) (value ? 1 : 0);
            }
        }

        public bool SlaveTriggerEnabled
        {
            get
            {
                return ((__Internal*)__Instance)->slaveTriggerEnabled != 0;
            }

            set
            {
                ((__Internal*)__Instance)->slaveTriggerEnabled = (uint) (value ? 1 : 0);
            }
        }
    }
}
