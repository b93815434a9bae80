/*
 * Exercises each trigger transfer wrapper against a native record built by hand. Each test fills
 * the record's input fields with stack values or C strings, wraps a pointer to the record, sets
 * the answer properties and calls Apply. It then checks both the values the wrapper read in and
 * the bytes, strings, flags and handles it wrote back. Read copies written buffers into managed
 * arrays for comparison, and ClientObjectOf turns a written client pointer back into its object.
 * Records and the values they point to are locals of the test method, so they stay valid only
 * until that test returns.
 */
using System;
using System.Runtime.InteropServices;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop;
using ProPresenterCore.ProCore.Interop.Triggering.Transfers;
using Xunit;
using StringMarshalling = ProPresenterCore.ProCore.Interop.Utility.StringMarshalling;

namespace ProCore.Interop.Tests
{
    /// <summary>
    /// Each transfer is built over a native record laid out here, answered, and applied; the
    /// answer is then read back from the record. The schema's messages carry no fields of their
    /// own, so each answer holds the payload below as unknown fields, which protobuf writes back.
    /// </summary>
    public unsafe class TransferTests
    {
        /// <summary>
        /// Serves both as the bytes every answer message is parsed from and as the expected output,
        /// so each written buffer must match it byte for byte; tests that pass it as native input
        /// pin it with fixed first.
        /// </summary>
        private static readonly byte[] Payload = { 0x08, 0x2A, 0x12, 0x02, 0x68, 0x69 };

        /// <summary>
        /// Parses the shared bytes into any message type, so answers of different schemas all
        /// serialize to the same bytes.
        /// </summary>
        private static T WithPayload<T>(MessageParser<T> parser) where T : IMessage<T> => parser.ParseFrom(Payload);

        /// <summary>
        /// Copies size bytes from the native pointer into a new managed array so xUnit compares
        /// contents rather than pointers.
        /// </summary>
        private static byte[] Read(IntPtr data, uint size) => new ReadOnlySpan<byte>(data.ToPointer(), (int) size).ToArray();

        /// <summary>
        /// Recovers the object behind a GCHandle pointer written by Apply, then frees the handle so
        /// the test does not leak it; the pointer is invalid afterwards, so it may be passed here
        /// only once.
        /// </summary>
        private static object ClientObjectOf(IntPtr clientData)
        {
            var handle = GCHandle.FromIntPtr(clientData);
            var target = handle.Target;
            handle.Free();
            return target;
        }

        [Fact]
        public void NextCueWritesTheCueTheOptionsAndTheClientObject()
        {
            // nextHandle is set to 5 and expected back as NextCueHandle's raw value, showing the
            // handle is read from the record.
            var native = new ProNextCueTransfer.__Internal { type = ProTriggerTransferType.NextCue, nextHandle = 5 };
            var client = new object();
            var transfer = new NextCueTransfer(&native) { NextCue = WithPayload(Cue.Parser), Options = WithPayload(TriggerOptions.Parser), ClientObject = client };

            transfer.Apply();

            Assert.Equal(5ul, transfer.NextCueHandle.RawValue);
            Assert.Equal(Payload, Read(native.nextCueData, native.nextCueSize));
            Assert.Equal(Payload, Read(native.triggerOptionsData, native.triggerOptionsSize));
            // Assert.Same checks identity, so the handle must carry the very object assigned to
            // ClientObject, not a copy.
            Assert.Same(client, ClientObjectOf(native.clientData));
        }

        [Fact]
        public void NextCueWithoutACueWritesNothing()
        {
            // Neither nextHandle nor NextCue is set; the test expects Apply to leave the options
            // and client outputs at zero even though Options and ClientObject are given.
            var native = new ProNextCueTransfer.__Internal { type = ProTriggerTransferType.NextCue };
            var transfer = new NextCueTransfer(&native) { Options = WithPayload(TriggerOptions.Parser), ClientObject = new object() };

            transfer.Apply();

            Assert.Equal(IntPtr.Zero, native.triggerOptionsData);
            Assert.Equal(IntPtr.Zero, native.clientData);
        }

        [Fact]
        public void PlaylistCueReadsThePlaylistAndWritesTheCue()
        {
            // The Guid is a stack local, so its address can be stored in the record without
            // pinning; the wrapper reads the ID through that pointer.
            var playlistID = Guid.NewGuid();
            var native = new ProPlaylistCueTransfer.__Internal
            {
                type = ProTriggerTransferType.PlaylistCue, playlistSource = ProPlaylistSourceType.AudioBin, playlistID = new IntPtr(&playlistID),
                playlistName = StringMarshalling.StringToCString("Songs"), alwaysRetrigger = 1, cueHandle = 8
            };
            var transfer = new PlaylistCueTransfer(&native) { Cue = WithPayload(Cue.Parser) };

            transfer.Apply();

            // The tuple checks all five inputs in one assertion; alwaysRetrigger set to 1 must
            // read back as true.
            Assert.Equal((ProPlaylistSourceType.AudioBin, playlistID, "Songs", true, 8ul), (transfer.PlaylistSource, transfer.PlaylistID, transfer.PlaylistName, transfer.AlwaysRetrigger, transfer.CueHandle.RawValue));
            Assert.Equal(Payload, Read(native.cue, native.cueSize));
            // No ClientObject is set here, so the client pointer is expected to stay zero.
            Assert.Equal(IntPtr.Zero, native.clientData);
        }

        [Fact]
        public void PropCueReadsThePropAndWritesTheCueAndClientObject()
        {
            var propID = Guid.NewGuid();
            var client = new object();
            var native = new ProPropCueTransfer.__Internal { type = ProTriggerTransferType.PropCue, propID = new IntPtr(&propID), propName = StringMarshalling.StringToCString("Logo"), propCueHandle = 3 };
            // The prop name and ID are read from the record, while the cue bytes and client handle
            // are written back into it.
            var transfer = new PropCueTransfer(&native) { PropCue = WithPayload(Cue.Parser), ClientObject = client };

            transfer.Apply();

            Assert.Equal((propID, "Logo", 3ul), (transfer.PropID, transfer.PropName, transfer.PropCueHandle.RawValue));
            Assert.Equal(Payload, Read(native.propCue, native.propCueSize));
            Assert.Same(client, ClientObjectOf(native.clientData));
        }

        [Fact]
        public void MacroReadsTheMacroIdAndWritesTheMacro()
        {
            var macroID = Guid.NewGuid();
            var native = new ProMacroTransfer.__Internal { type = ProTriggerTransferType.Macro, macroID = new IntPtr(&macroID), macroName = StringMarshalling.StringToCString("Intro") };
            var transfer = new MacroTransfer(&native) { Macro = WithPayload(MacrosDocument.Types.Macro.Parser) };

            transfer.Apply();

            Assert.Equal((macroID, "Intro"), (transfer.MacroID, transfer.MacroName));
            Assert.Equal(Payload, Read(native.macro, native.macroSize));
        }

        [Fact]
        public void LookReadsTheLookIdAndWritesTheLiveIdAndTheLook()
        {
            var lookID = Guid.NewGuid();
            var liveID = Guid.Empty;
            // liveID is passed by pointer and starts empty so the value Apply writes through it
            // can be checked, while lookID is an inline field, filled on the next line by writing
            // a Guid straight over its storage.
            var native = new ProLookTransfer.__Internal { type = ProTriggerTransferType.Look, liveID = new IntPtr(&liveID), lookName = StringMarshalling.StringToCString("Stage") };
            *(Guid*) &native.lookID = lookID;
            var transfer = new LookTransfer(&native) { LiveID = Guid.NewGuid(), AudienceLook = WithPayload(ProAudienceLook.Parser) };

            transfer.Apply();

            Assert.Equal((lookID, "Stage"), (transfer.LookID, transfer.LookName));
            Assert.Equal(transfer.LiveID, liveID);
            Assert.Equal(Payload, Read(native.lookData, native.lookDataSize));
        }

        [Fact]
        public void TimerReadsItsConfigurationAndWritesTheTimer()
        {
            var timerID = Guid.NewGuid();
            // Payload is a managed array, so it is pinned while the record points at it as the
            // timer configuration; the whole test stays inside the fixed block because the pointer
            // is only valid there.
            fixed (byte* configuration = Payload)
            {
                var native = new ProTimerTransfer.__Internal
                {
                    type = ProTriggerTransferType.Timer, timerID = new IntPtr(&timerID), timerName = StringMarshalling.StringToCString("Countdown"),
                    timerConfiguration = new IntPtr(configuration), timerConfigurationSize = (uint) Payload.Length, timerAction = ProTimerActionType.ResetAndStart
                };
                var transfer = new TimerTransfer(&native) { Timer = WithPayload(Timer.Parser) };

                transfer.Apply();

                Assert.Equal((timerID, "Countdown", ProTimerActionType.ResetAndStart), (transfer.TimerID, transfer.TimerName, transfer.TimerActionType));
                // TimerConfiguration exposes the configuration bytes read from the record, which
                // here are the same bytes given in.
                Assert.Equal(Payload, transfer.TimerConfiguration.ToByteArray());
                Assert.Equal(Payload, Read(native.timerData, native.timerSize));
            }
        }

        [Fact]
        public void MessageSlideReadsTheMessageActionAndWritesSlideAndMessage()
        {
            // Pinned for the same reason as in the timer test, since the record's message action
            // points into the array.
            fixed (byte* messageAction = Payload)
            {
                var native = new ProMessageSlideTransfer.__Internal { type = ProTriggerTransferType.MessageSlide, messageAction = new IntPtr(messageAction), messageSize = (uint) Payload.Length };
                var transfer = new MessageSlideTransfer(&native) { Slide = WithPayload(Slide.Parser), Message = WithPayload(Message.Parser) };

                transfer.Apply();

                Assert.Equal(Payload, transfer.MessageAction.ToByteArray());
                Assert.Equal(Payload, Read(native.slide, native.slideSize));
                Assert.Equal(Payload, Read(native.messageData, native.messageDataSize));
            }
        }

        [Fact]
        public void AltSlideReadsTheRequestAndWritesTheSlide()
        {
            var lookID = Guid.NewGuid();
            var screenID = Guid.NewGuid();
            // Only the resource type is set on the original slide address; the wrapper is expected
            // to read it through the originalSlide pointer.
            var original = new ProResourceAddress.__Internal { type = ProResourceType.Slide };
            var native = new ProAltSlideTransfer.__Internal
            {
                type = ProTriggerTransferType.AltSlide, lookID = new IntPtr(&lookID), screenID = new IntPtr(&screenID),
                screenWidth = 1920, screenHeight = 1080, originalSlide = new IntPtr(&original)
            };
            var transfer = new AltSlideTransfer(&native) { AltSlide = WithPayload(Slide.Parser) };

            transfer.Apply();

            // Integer screen dimensions come back as double coordinates, so 1920 by 1080 is
            // compared as 1920.0 and 1080.0.
            Assert.Equal((lookID, screenID, 1920.0, 1080.0, ProResourceType.Slide), (transfer.LookID, transfer.ScreenID, transfer.ScreenSize.X, transfer.ScreenSize.Y, transfer.OriginalSlide.ResourceType));
            Assert.Equal(Payload, Read(native.altSlideData, native.altSlideDataSize));
        }

        [Fact]
        public void CCLISlideReadsTheScreenAndWritesTheSlide()
        {
            // Only the layer is set here, so the assertion checks OriginalSlide.Layer instead of
            // the resource type.
            var original = new ProResourceAddress.__Internal { layer = ProLayerIndex.Slide };
            var native = new ProCCLISlideTransfer.__Internal { type = ProTriggerTransferType.CCLISlide, screenWidth = 1280, screenHeight = 720, originalSlide = new IntPtr(&original) };
            var transfer = new CCLISlideTransfer(&native) { CCLISlide = WithPayload(Slide.Parser) };

            transfer.Apply();

            Assert.Equal((1280.0, 720.0, ProLayerIndex.Slide), (transfer.ScreenSize.X, transfer.ScreenSize.Y, transfer.OriginalSlide.Layer));
            Assert.Equal(Payload, Read(native.ccliSlideData, native.ccliSlideDataSize));
        }

        [Fact]
        public void MaskSlideReadsTheInlineMaskIdAndWritesTheSlide()
        {
            var maskID = Guid.NewGuid();
            // maskID is stored inline in the record, so on the next line the Guid is written over
            // the field's storage instead of being passed by pointer.
            var native = new ProMaskSlideTransfer.__Internal { type = ProTriggerTransferType.MaskSlide };
            *(Guid*) &native.maskID = maskID;
            var transfer = new MaskSlideTransfer(&native) { MaskSlide = WithPayload(Slide.Parser) };

            transfer.Apply();

            Assert.Equal(maskID, transfer.MaskID);
            Assert.Equal(Payload, Read(native.maskSlideData, native.maskSlideDataSize));
        }

        [Fact]
        public void StageDocumentWritesTheDocument()
        {
            var native = new ProStageDocumentTransfer.__Internal { type = ProTriggerTransferType.StageDocument };
            var transfer = new StageDocumentTransfer(&native) { StageDocument = WithPayload(Stage.Types.Document.Parser) };

            transfer.Apply();

            Assert.Equal(Payload, Read(native.stageDocument, native.stageDocumentSize));
        }

        [Fact]
        public void EffectiveTransitionReadsTheLayerAndWritesTheTransition()
        {
            // The record's mediaLayer surfaces on the wrapper as LayerIndex.
            var native = new ProTransitionTransfer.__Internal { type = ProTriggerTransferType.EffectiveTransition, mediaLayer = ProLayerIndex.PresentationBackground };
            var transfer = new EffectiveTransitionTransfer(&native) { Transition = WithPayload(Transition.Parser) };

            transfer.Apply();

            Assert.Equal(ProLayerIndex.PresentationBackground, transfer.LayerIndex);
            Assert.Equal(Payload, Read(native.transitionData, native.transitionDataSize));
        }

        /// <summary>
        /// The resolved string is 25 bytes long: a 26-byte buffer holds it plus its terminator, so
        /// wasResolved becomes 1, while a 25-byte buffer leaves no room for the terminator and
        /// wasResolved stays 0.
        /// </summary>
        [Theory]
        [InlineData("https://example.invalid/a", 26, 1)]
        [InlineData("https://example.invalid/a", 25, 0)]
        public void ResolveUrlWritesTheUrlOnlyWhenItFitsWithItsTerminator(string resolvedUrl, int bufferSize, int wasResolved)
        {
            // The buffer starts zeroed, and its length is passed as resolvedUrlSize so the wrapper
            // knows how many bytes it may write.
            var buffer = new byte[bufferSize];
            fixed (byte* url = Payload)
            fixed (byte* resolved = buffer)
            {
                var native = new ProResolveURLTransfer.__Internal
                {
                    type = ProTriggerTransferType.ResolveURL, urlProtoBuffer = new IntPtr(url), urlProtoSize = (uint) Payload.Length,
                    resolvedUrl = new IntPtr(resolved), resolvedUrlSize = (uint) bufferSize
                };
                var transfer = new ResolveUrlTransfer(&native) { ResolvedUrl = resolvedUrl };

                transfer.Apply();

                // Url exposes the proto bytes read through urlProtoBuffer, checked whether or not
                // the resolved string fits.
                Assert.Equal(Payload, transfer.Url.ToByteArray());
                Assert.Equal((uint) wasResolved, native.wasResolved);
                // The buffer is read back only when the write is expected; otherwise its contents
                // are not asserted.
                if (wasResolved == 1)
                {
                    Assert.Equal(resolvedUrl, StringMarshalling.StringFromCString(native.resolvedUrl));
                }
            }
        }

        [Fact]
        public void RemoteStageSlideDataWritesTheTextsAndTheNextSlideId()
        {
            var slide = new ProResourceAddress.__Internal { type = ProResourceType.Slide };
            var native = new ProRemoteStageSlideDataTransfer.__Internal { type = ProTriggerTransferType.RemoteStageSlideData, slideAddress = new IntPtr(&slide) };
            // NextSlideRTFNotes is null while every other text is set, to check that a null string
            // is written as a zero pointer.
            var transfer = new RemoteStageSlideDataTransfer(&native)
            {
                CurrentSlideText = "Amazing grace", CurrentSlideNotes = "Slow", CurrentSlideRTFNotes = @"{\rtf1 Slow}",
                NextSlideID = Guid.NewGuid(), NextSlideText = "How sweet", NextSlideNotes = "Build", NextSlideRTFNotes = null
            };

            transfer.Apply();

            Assert.Equal(ProResourceType.Slide, transfer.CurrentSlideAddress.ResourceType);
            // Each written C string is converted back and compared in field order, so a swapped
            // field shows up as a mismatch at that position.
            Assert.Equal(new[] { "Amazing grace", "Slow", @"{\rtf1 Slow}", "How sweet", "Build" },
                Array.ConvertAll(new[] { native.currentText, native.currentNotes, native.currentRTFNotes, native.nextText, native.nextNotes }, StringMarshalling.StringFromCString));
            // nextID is an inline field, so the written Guid is read by reinterpreting the field's
            // address.
            Assert.Equal(transfer.NextSlideID, *(Guid*) &native.nextID);
            Assert.Equal(IntPtr.Zero, native.nextRTFNotes);
        }

        [Fact]
        public void ElementHasTextReadsTheElementAndWritesTheAnswer()
        {
            var elementID = Guid.NewGuid();
            // A default resource address is enough here because the test asserts nothing about the
            // slide link.
            var slide = new ProResourceAddress.__Internal();
            var native = new ProElementHasTextTransfer.__Internal
            {
                type = ProTriggerTransferType.ElementHasText, elementID = new IntPtr(&elementID), elementName = StringMarshalling.StringToCString("Lyrics"),
                slideLink = new IntPtr(&slide), stageMessage = IntPtr.Zero
            };
            var transfer = new ElementHasTextTransfer(&native) { HasText = true };

            transfer.Apply();

            // stageMessage was left as a zero pointer and is expected to read back as an empty
            // string, not null.
            Assert.Equal((elementID, "Lyrics", ""), (transfer.ElementID, transfer.ElementName, transfer.StageMessage));
            // HasText set to true must be written into the record as 1.
            Assert.Equal(1u, native.hasText);
        }
    }
}
