/*
 * Exposes three native ProCore entry points as static methods: a transfer-buffer allocator, GPU
 * initialisation and a Windows stack walk. Each public method passes its arguments straight to the
 * matching extern in __Internal. The one exception is the string overload of InitializeGPU, which
 * first encodes the name into a pinned UTF-8 buffer.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using __MarshalAs = global::System.Runtime.InteropServices.MarshalAsAttribute;
    using __SuppressUnmanagedCodeSecurity = global::System.Security.SuppressUnmanagedCodeSecurityAttribute;
    using __UnmanagedType = global::System.Runtime.InteropServices.UnmanagedType;

    /// <summary>
    /// <para>Global functions from the "ProCore" library.</para>
    /// </summary>
    public unsafe class ProCore
    {
        /// <summary>
        /// <para>Allocate a buffer that can be used for transfer data.</para>
        /// </summary>
        /// <param name="size">Minimum number of bytes to allocate.</param>
        public static global::System.IntPtr DataTransferAlloc(uint size)
        {
            // The size travels as an unsigned 32-bit count, so a single request is limited to
            // uint.MaxValue bytes.
            var __ret = __Internal.DataTransferAlloc(size);
            return __ret;
        }

        /// <summary>
        /// <para>Initialize the GPU.</para>
        /// </summary>
        public static void InitializeGPU(global::System.IntPtr appName)
        {
            // The pointer should already address a zero-terminated string, because it is handed on
            // without copying or conversion.
            __Internal.InitializeGPU(appName);
        }

        /// <summary>
        /// buffer is an array of C# char, which are 16-bit UTF-16 units. Both buffer and bufferSize
        /// go to native code unchanged, so the caller allocates and sizes the buffer.
        /// </summary>
        public static void StackWalkWin(global::System.IntPtr context, char* buffer, int bufferSize)
        {
            __Internal.StackWalkWin(context, buffer, bufferSize);
        }

        /// <summary>
        /// <para>Initialize the GPU.</para>
        /// </summary>
        public static unsafe void InitializeGPU(string appName)
        {
            // The name is encoded as UTF-8 with a terminating zero byte, since the native side
            // takes a plain C string.
            var __bytes0 = global::System.Text.Encoding.UTF8.GetBytes(appName + "\0");
            // A null appName concatenates to just "\0", so it arrives as an empty C string. fixed
            // pins the bytes only until this block ends, so native code may not keep the pointer
            // after InitializeGPU returns.
            fixed (byte* __appName0 = __bytes0)
            {
                __Internal.InitializeGPU(new global::System.IntPtr(__appName0));
            }
        }

        public ProCore()
        {
        }

        #region External calls
        public unsafe struct __Internal
        {
            [__SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proDataTransferAlloc")]
            internal static extern global::System.IntPtr DataTransferAlloc(uint size);

            [__SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proInitializeGPU")]
            internal static extern void InitializeGPU(global::System.IntPtr appName);

            [__SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proStackWalkWin")]
            internal static extern void StackWalkWin(global::System.IntPtr context, char* buffer, int bufferSize);
        }

        #endregion
    }
}
