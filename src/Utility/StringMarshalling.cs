using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace ProPresenterCore.ProCore.Interop.Utility {
    /// <summary>
    /// Provides methods to perform C-string to .NET string marshalling or vice versa.
    /// </summary>
    public static class StringMarshalling {
        /// <summary>
        /// Returns a .NET string representation of a C-string held in an native location.
        /// </summary>
        /// <param name="charPtr">The C-string pointer.</param>
        /// <returns>The marshalled .NET string.</returns>
        public static unsafe string StringFromCString(IntPtr charPtr) {
            // Forwards to the pointer overload, so a zero pointer also yields an empty string.
            return StringFromCString((sbyte*)charPtr.ToPointer());
        }

        /// <summary>
        /// Returns a .NET string representation of a C-string held in an native location.
        /// </summary>
        /// <param name="charPtr">The C-string pointer.</param>
        /// <returns>The marshalled .NET string.</returns>
        public static unsafe string StringFromCString(sbyte* charPtr) {
            // A null pointer maps to an empty string rather than null, so callers never see a null
            // name or message.
            if (charPtr == null) {
                return String.Empty;
            }

            // Scans byte by byte for the terminating zero; the input must be null-terminated or
            // the scan runs past the buffer.
            sbyte* iterPtr = charPtr;

            // Find the end of the string
            while (*iterPtr != 0) {
                ++iterPtr;
            }

            // The length is in bytes, not characters. For example, a three-byte sequence that
            // encodes one character gives length 3 and decodes to a one-character string.
            return new string(charPtr, 0, (int)(iterPtr - charPtr), Encoding.UTF8);
        }

        /// <summary>
        /// Marshals a .NET string into a UTF-8 encoded, null-terminated C-string.
        /// </summary>
        /// <remarks>
        /// The specialty of custom marshalling logic occurs in the allocation of
        /// the C-string buffer. The memory is allocated directly in the buffer
        /// designed for data transfers back to ProPresenter; this minimizes
        /// the overall number of transfers needed when the render thread
        /// captures the data.
        /// </remarks>
        /// <param name="str">The string to be marshalled.</param>
        /// <returns>
        /// The marshalled C-string.
        /// <para/>
        /// If <c>null</c> is provided as an argument to the method then
        /// <see cref="IntPtr.Zero"/> is returned. 
        /// </returns>
        public static unsafe IntPtr StringToCString(string str) {
            // Null gives a zero pointer, not an empty C-string, so the native side can tell "no
            // value" from "empty value".
            if (str == null) {
                return IntPtr.Zero;
            }

            // Allocate at least enough bytes to hold the byte
            // size of the UTF-8 encoded form of the string + 1
            // for the null-terminator.
            int byteCount = Encoding.UTF8.GetByteCount(str) + 1;

            // The buffer comes from the data transfer allocator, so this method never frees it.
            byte* cstr = (byte*)ProCore.DataTransferAlloc((uint) byteCount).ToPointer();

            // This is the UTF-16 code unit count that GetBytes reads, not the encoded byte count.
            int charCount = str.Length;
            
            fixed(char* s = str) {
                // GetBytes writes exactly byteCount - 1 bytes here, which leaves the last byte for
                // the terminator.
                Encoding.UTF8.GetBytes(s, charCount, cstr, byteCount);
            }
            
            // Manually apply null-terminator.
            cstr[byteCount - 1] = 0;

            // For an empty string, this returns a one-byte buffer holding only the terminator.
            return new IntPtr(cstr);
        }
    }
}
