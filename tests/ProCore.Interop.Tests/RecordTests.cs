/*
 * Fills engine records in local memory and reads them through the wrappers' properties. Text is
 * written as zero-terminated UTF-8 into each record's inline character fields. Arrays of modes,
 * formats, channels and levels are filled by casting the inline array field to a pointer to its
 * element struct. Fields a test leaves unset stay zero, and the assertions expect false or 0 for
 * them. The last two tests instead pass a create-info to the engine's CreateInstance entry and
 * inspect the record it stores or call the entries on the new instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ProPresenterCore.ProCore.Interop;
using Xunit;

namespace ProCore.Interop.Tests
{
    /// <summary>
    /// Records laid out as the engine hands them over, read back through the properties that
    /// callers see.
    /// </summary>
    public unsafe class RecordTests
    {
        /// <summary>
        /// Nothing here checks the size of the target field, so every string passed in must fit in
        /// its inline buffer, terminator included.
        /// </summary>
        private static void WriteString(void* at, string text)
        {
            // The appended "\0" supplies the terminating zero byte that marks where a C string
            // ends.
            var bytes = Encoding.UTF8.GetBytes(text + "\0");
            Marshal.Copy(bytes, 0, new IntPtr(at), bytes.Length);
        }

        [Fact]
        public void AVideoOutputDeviceReadsItsNamesFrameAndModes()
        {
            // modeCount 2 with currentMode 1 means only the second mode is filled in and the first
            // stays all zero. isPrimaryMonitor is a numeric flag that must read back as true.
            var native = new ProVideoOutputDevice.__Internal { deviceType = ProDeviceType.VideoOutput, videoDeviceType = ProVideoDeviceType.SDI, modeCount = 2, currentMode = 1, isPrimaryMonitor = 1, systemID = 4 };
            WriteString(&native.deviceID, "sdi-0");
            WriteString(&native.name, "Output 1");
            WriteString(&native.serialNumber, "SN-77");
            // Only origin x and size height are set; origin y and size width stay zero, as the
            // frame assertion expects.
            native.systemFrame.origin.x = 1920;
            native.systemFrame.size.height = 1080;
            // The modes field is inline storage, and the cast lets the test index it as
            // ProVideoMode.__Internal elements.
            var modes = (ProVideoMode.__Internal*) &native.modes;
            modes[1] = new ProVideoMode.__Internal { width = 3840, height = 2160, frameRate = 59.94f, interlaced = 1 };
            WriteString(&modes[1].name, "2160p59.94");

            var device = ProVideoOutputDevice.__CreateInstance(new IntPtr(&native), false);

            Assert.Equal((ProDeviceType.VideoOutput, ProVideoDeviceType.SDI, "sdi-0", "Output 1", "SN-77", 1), (device.DeviceType, device.VideoDeviceType, device.DeviceID, device.Name, device.SerialNumber, device.CurrentMode));
            // SupportsAlphaKey is never set, so it reads false from the zeroed field.
            Assert.Equal((true, 4u, false), (device.IsPrimaryMonitor, device.SystemID, device.SupportsAlphaKey));
            Assert.Equal((1920f, 0f, 0f, 1080f), (device.SystemFrame.Origin.X, device.SystemFrame.Origin.Y, device.SystemFrame.Size.Width, device.SystemFrame.Size.Height));
            // The count follows modeCount, not the number of entries the test filled in.
            Assert.Equal(2, device.Modes.Count);
            Assert.Equal((3840, 2160, 59.94f, true, "2160p59.94"), (device.Modes[1].Width, device.Modes[1].Height, device.Modes[1].FrameRate, device.Modes[1].Interlaced, device.Modes[1].Name));
        }

        [Fact]
        public void AnAudioDeviceReadsItsFormatsAndChannels()
        {
            // channelCount 2 and formatCount 1 set the lengths of Channels and Formats; the single
            // format is written through a cast of the inline formats field.
            var native = new ProAudioDevice.__Internal { deviceType = ProDeviceType.AudioOutput, audioDeviceType = ProAudioDeviceType.ASIO, channelCount = 2, formatCount = 1 };
            WriteString(&native.name, "Speakers");
            ((ProAudioFormat.__Internal*) &native.formats)[0] = new ProAudioFormat.__Internal { sampleRate = 48000, bitDepth = 24, type = ProAudioFormatType.Float };
            var channels = (ProAudioChannel.__Internal*) &native.channels;
            WriteString(&channels[0].name, "Left");
            WriteString(&channels[1].name, "Right");

            var device = ProAudioDevice.__CreateInstance(new IntPtr(&native), false);

            Assert.Equal(("Speakers", ProAudioDeviceType.ASIO), (device.Name, device.AudioDeviceType));
            Assert.Equal((48000, 24, ProAudioFormatType.Float), (Assert.Single(device.Formats).SampleRate, device.Formats[0].BitDepth, device.Formats[0].Type));
            Assert.Equal(new[] { "Left", "Right" }, Array.ConvertAll(new[] { device.Channels[0], device.Channels[1] }, channel => channel.Name));
            // Channels has two entries because channelCount is 2.
            Assert.Equal(2, device.Channels.Count);
        }

        [Fact]
        public void ATransportStatusCopyReadsItsFlagsTimesAndChannelLevels()
        {
            // IsTransportable and IsScrubbing are left at zero and must read as false;
            // audioChannelCount 2 sets the length of both volume arrays.
            var native = new ProTransportStatus.__Internal { isPlaying = 1, willAutoAdvance = 1, playbackRate = 1.5, timeElapsed = 12, timeRemaining = 48, audioChannelCount = 2 };
            (&native.peakVolume.FixedElementField)[1] = 0.75;
            (&native.rmsVolume.FixedElementField)[0] = 0.25;

            // This overload receives the struct itself, not its address, and the status is
            // disposed when the test ends.
            using var status = ProTransportStatus.__CreateInstance(native, false);

            Assert.Equal((false, true, true, false, 1.5, 12.0, 48.0), (status.IsTransportable, status.IsPlaying, status.WillAutoAdvance, status.IsScrubbing, status.PlaybackRate, status.TimeElapsed, status.TimeRemaining));
            // Index 1 holds the 0.75 written above; index 0 was never set and reads as 0.
            // RmsVolume mirrors this with its value at index 0.
            Assert.Equal(new[] { 0.0, 0.75 }, status.PeakVolume);
            Assert.Equal(new[] { 0.25, 0.0 }, status.RmsVolume);
        }

        [Fact]
        public void AnAudioInputStatusReadsItsDeviceAndPerChannelArrays()
        {
            // channelCount 3 sets the length of both PeakVolume and IsClipped; only index 2 is
            // written in each.
            var native = new ProAudioInputStatus.__Internal { channelCount = 3 };
            WriteString(&native.deviceID, "mic-2");
            (&native.peakVolume.FixedElementField)[2] = 1.0;
            (&native.isClipped.FixedElementField)[2] = 1;

            using var status = ProAudioInputStatus.__CreateInstance(native, false);

            Assert.Equal(("mic-2", 3), (status.DeviceID, status.ChannelCount));
            Assert.Equal(new[] { 0.0, 0.0, 1.0 }, status.PeakVolume);
            // The numeric flag 1 at index 2 reads as true, and the unset entries read as false.
            Assert.Equal(new[] { false, false, true }, status.IsClipped);
        }

        [Fact]
        public void TheCreateInfoReachesTheEngineAsItWasSet()
        {
            // The delegate is held in a local for the whole test, so the function pointer the
            // engine stores for it stays valid while it is checked.
            ProMessageCallback onMessage = (type, message, userData) => { };
            using var createInfo = new ProCoreInstanceCreateInfo
            {
                VersionInformation = new ProVersionInformation { MajorVersion = 7, MinorVersion = 9, PatchVersion = 1, Build = 42 },
                RenderStatsLevel = ProCoreRenderStatsLevel.Advanced,
                MessageCallback = onMessage
            };
            // The NDI finder settings are set through the create-info's nested object after
            // construction, and the engine record should still show them.
            createInfo.NdiFinderSettings.ShowLocalSources = true;
            createInfo.NdiFinderSettings.Groups = "Stage,Foyer";
            var address = IntPtr.Zero;

            // CreateInstance writes the new instance's address into address, and ProResult.Success
            // is expected.
            Assert.Equal(ProResult.Success, ProCoreInstanceBase.__Internal.CreateInstance(createInfo.__Instance, IntPtr.Zero, new IntPtr(&address)));

            // Reads the create-info copy held inside the instance record to check each value
            // arrived as it was set.
            var seen = ((ProCoreInstanceBase.__Internal*) address)->createInfo;
            Assert.Equal((7, 9, 1, 42), (seen.versionInformation.majorVersion, seen.versionInformation.minorVersion, seen.versionInformation.patchVersion, seen.versionInformation.build));
            Assert.Equal(ProCoreRenderStatsLevel.Advanced, seen.renderStatsLevel);
            // The callback must reach the engine as the function pointer marshalled for onMessage.
            Assert.Equal(Marshal.GetFunctionPointerForDelegate(onMessage), seen.messageCallback);
            // The ShowLocalSources bool arrives as the number 1, and Groups as a pointer to a
            // UTF-8 string.
            Assert.Equal((1u, "Stage,Foyer"), (seen.ndiFinderSettings.showLocalSources, Marshal.PtrToStringUTF8(seen.ndiFinderSettings.groups)));
            ProCoreInstanceBase.__Internal.DestroyInstance(address);
        }

        [Fact]
        public void TheListenerAndTimecodeEntriesPassTheirOutParameters()
        {
            var address = IntPtr.Zero;
            using var createInfo = new ProCoreInstanceCreateInfo();
            Assert.Equal(ProResult.Success, ProCoreInstanceBase.__Internal.CreateInstance(createInfo.__Instance, IntPtr.Zero, new IntPtr(&address)));
            using var instance = ProCoreInstanceBase.__CreateInstance(address);
            // Each starting value is nonzero, so the assertions can tell which values the entries
            // write back: port keeps 1025, while time and state become 0.
            ushort port = 1025;
            double time = 5;
            int state = 3;

            Assert.Equal(ProResult.Success, instance.NetStartListener(ref port));
            Assert.Equal(ProResult.Success, instance.GetTimecodeTime(ref time, ref state));

            Assert.Equal((1025, 0.0, 0), (port, time, state));
            ProCoreInstanceBase.__Internal.DestroyInstance(address);
        }
    }
}
