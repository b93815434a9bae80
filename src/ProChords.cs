namespace ProPresenterCore.ProCore.Interop
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using __SuppressUnmanagedCodeSecurity = global::System.Security.SuppressUnmanagedCodeSecurityAttribute;

    /// <summary>
    /// <para>Utility methods used to manipulate chords</para>
    /// </summary>
    public unsafe class ProChords
    {
        /// <summary>
        /// <para>Takes an original chord and transposes it from base key to target key</para>
        /// </summary>
        /// <param name="originalChord">Chord we wish to transpose.</param>
        /// <param name="baseNote">Key in which the chord originated</param>
        /// <param name="targetNote">Key in which we wish to transpose the original chord to</param>
        public static void ChordTranspose(ProChordNote baseNote, ProChordScale baseScale, ProChordNote targetNote, ProChordScale targetScale, ProChordNotationStyle notationStyle, global::System.IntPtr originalChord, sbyte* transposedChord, uint transposedChordMaxLength, ProSuperscriptRangeData superscriptRangeData)
        {
            // A null range object is sent as a zero pointer; otherwise its native block is passed
            // directly, so it must not be disposed before the call returns.
            var __arg8 = superscriptRangeData is null ? global::System.IntPtr.Zero : ((global::System.IntPtr)superscriptRangeData.__Instance + 0);
            // transposedChord must have room for at least transposedChordMaxLength bytes, because
            // native code writes the result there.
            __Internal.ChordTranspose(baseNote, baseScale, targetNote, targetScale, notationStyle, originalChord, transposedChord, transposedChordMaxLength, __arg8);
        }

        public ProChords()
        {
        }

        #region External calls
        /// <summary>
        /// Raw entry point into ProCore.dll using the Cdecl calling convention.
        /// </summary>
        public unsafe struct __Internal
        {
            [__SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proChordTranspose")]
            internal static extern void ChordTranspose(ProChordNote baseNote, ProChordScale baseScale, ProChordNote targetNote, ProChordScale targetScale, ProChordNotationStyle notationStyle, global::System.IntPtr originalChord, sbyte* transposedChord, uint transposedChordMaxLength, global::System.IntPtr superscriptRangeData);
        }

        #endregion
    }
}
