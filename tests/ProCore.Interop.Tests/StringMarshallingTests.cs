/*
 * Round-trips text through StringToCString and StringFromCString and checks the null and empty
 * cases. The test text includes non-ASCII letters and a character outside the Basic Multilingual
 * Plane.
 */
using System;
using Xunit;
using StringMarshalling = ProPresenterCore.ProCore.Interop.Utility.StringMarshalling;

namespace ProCore.Interop.Tests
{
    public class StringMarshallingTests
    {
        [Fact]
        public void ANonAsciiStringSurvivesTheRoundTrip()
        {
            const string text = "Grüße, 世界 🎵";

            Assert.Equal(text, StringMarshalling.StringFromCString(StringMarshalling.StringToCString(text)));
        }

        [Fact]
        public void NullIsAZeroPointerAndAZeroPointerIsEmpty()
        {
            // Null becomes a zero pointer, but a zero pointer reads back as "" rather than null,
            // so null does not survive a round trip.
            Assert.Equal(IntPtr.Zero, StringMarshalling.StringToCString(null));
            Assert.Equal("", StringMarshalling.StringFromCString(IntPtr.Zero));
            Assert.Equal("", StringMarshalling.StringFromCString(StringMarshalling.StringToCString("")));
        }
    }
}
