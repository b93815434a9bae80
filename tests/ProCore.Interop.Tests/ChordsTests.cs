/*
 * Calls the native chord transposer directly. "G/B" moves from G major to A major, so the root and
 * the bass note after the slash each rise a whole step and give "A/C#".
 */
using System;
using System.Runtime.InteropServices;
using ProPresenterCore.ProCore.Interop;
using Xunit;

namespace ProCore.Interop.Tests
{
    public unsafe class ChordsTests
    {
        [Fact]
        public void ChordTransposeMovesTheRootAndTheBassNote()
        {
            var original = Marshal.StringToCoTaskMemUTF8("G/B");
            // The result goes into this 16-byte buffer, and new string(sbyte*) reads it up to the
            // first zero byte.
            var transposed = stackalloc sbyte[16];
            try
            {
                ProChords.ChordTranspose(ProChordNote.G, ProChordScale.Major, ProChordNote.A, ProChordScale.Major, ProChordNotationStyle.Chord, original, transposed, 16, null);
            }
            finally
            {
                Marshal.FreeCoTaskMem(original);
            }

            Assert.Equal("A/C#", new string(transposed));
        }
    }
}
