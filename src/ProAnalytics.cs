/*
 * Forwards a serialized analytic event, its byte length, an optional callback and an opaque user
 * pointer to the native proAnalyticRecord entry point. On the way, the managed callback is turned
 * into a native function pointer.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using __SuppressUnmanagedCodeSecurity = global::System.Security.SuppressUnmanagedCodeSecurityAttribute;

    /// <summary>
    /// <para>Utility class to record analytic events</para>
    /// </summary>
    public unsafe class ProAnalytics
    {
        /// <summary>
        /// <para>Record an analytic event. The event is captured as serialized protobuf message data.</para>
        /// </summary>
        public static void AnalyticRecord(global::System.IntPtr serializedEvent, int serializedEventSize, ProAnalyticCallback callback, global::System.IntPtr userData)
        {
            // A null callback is sent as a zero pointer. Otherwise the function pointer does not
            // keep the delegate alive, so the caller must hold a reference to it for as long as
            // native code may call it.
            var __arg2 = callback == null ? global::System.IntPtr.Zero : global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(callback);
            __Internal.AnalyticRecord(serializedEvent, serializedEventSize, __arg2, userData);
        }

        public ProAnalytics()
        {
        }

        #region External calls
        public unsafe struct __Internal
        {
            [__SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proAnalyticRecord")]
            internal static extern void AnalyticRecord(global::System.IntPtr serializedEvent, int serializedEventSize, global::System.IntPtr callback, global::System.IntPtr userData);
        }

        #endregion
    }
}
