/*
 * Wraps the 24-byte native NDI finder settings: a 32-bit flag at offset 0 and two string pointers
 * at 8 and 16. It follows the same ownership pattern as the create info wrapper. The public
 * constructor and the __Internal overload own, register and free their block. The pointer overload
 * borrows memory, as ProCoreInstanceCreateInfo.NdiFinderSettings does when it points into the
 * larger block.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// <para>NDI finder settings amended to support localhost source </para>
    /// </summary>
    public unsafe class ProNDIFinderSettings : IDisposable
    {
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProNDIFinderSettings> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProNDIFinderSettings>();
        
        /// <summary>
        /// Bytes 4 to 7 are padding, so the pointers fall on 8-byte boundaries, for a total of 8 +
        /// 8 + 8 = 24.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.UInt32 showLocalSources;
            
            [FieldOffset(8)]
            internal global::System.IntPtr groups;
            
            [FieldOffset(16)]
            internal global::System.IntPtr extraIPs;
        }
        
        /// <summary>
        /// Borrows the block: no copy, no registration, and no free on Dispose.
        /// </summary>
        internal static ProNDIFinderSettings __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProNDIFinderSettings(native.ToPointer(), skipVTables);
        }
        
        internal static ProNDIFinderSettings __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProNDIFinderSettings(native, skipVTables);
        }
        
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(24);
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Owning copy, registered in NativeToManagedMap until disposed.
        /// </summary>
        private ProNDIFinderSettings(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected ProNDIFinderSettings(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        public ProNDIFinderSettings()
        {
            __Instance = Marshal.AllocHGlobal(24);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected bool __ownsNativeInstance;
        
        ~ProNDIFinderSettings()
        {
            Dispose(false);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Only the 24-byte block is released. Memory referenced by groups and extraIPs is left to
        /// whatever allocated it.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProNDIFinderSettings __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        public bool ShowLocalSources
        {
            get
            {
                // Any nonzero value reads as true, and the setter writes exactly 1 or 0. For
                // example, a stored 2 reads as true and becomes 1 the next time true is assigned.
                return ((__Internal*)__Instance)->showLocalSources != 0;
            }

            set
            {
                ((__Internal*)__Instance)->showLocalSources = (uint) (value ? 1 : 0);
            }
        }

        /// <summary>
        /// Sent to the engine as a UTF-8 C string from the transfer allocator.
        /// </summary>
        public string Groups
        {
            get
            {
                // Decodes the pointed-to text on every read rather than caching it, so a pointer
                // replaced elsewhere is seen at once.
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(((__Internal*)__Instance)->groups);
            }

            // Replaces only the pointer in the block, leaving the text in separate memory. A
            // borrowed wrapper inside the create info changes the create info's own bytes.
            set
            {
                ((__Internal*)__Instance)->groups = global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringToCString(value);
            }
        }

        /// <summary>
        /// Sent to the engine as a UTF-8 C string from the transfer allocator.
        /// </summary>
        public string ExtraIPs
        {
            get
            {
                // Decoded fresh on every read, like Groups.
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(((__Internal*)__Instance)->extraIPs);
            }

            // Overwrites the pointer at offset 16, leaving the groups pointer and the flag
            // untouched.
            set
            {
                ((__Internal*)__Instance)->extraIPs = global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringToCString(value);
            }
        }
    }
}
