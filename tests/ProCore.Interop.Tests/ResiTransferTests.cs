/*
 * Checks that Transfer.FromNative picks the managed transfer kind from the type field of a native
 * resi transfer record and copies its payload. Typed records are built on the stack, and their
 * addresses are cast to the ProResiTransfer.__Internal pointer that FromNative takes. About-info
 * and event-status records give their own subclasses. A stream-start record gives a plain Transfer
 * whose Success is true for any nonzero flag.
 */
using System;
using System.Runtime.InteropServices;
using ProPresenterCore.ProCore.Interop;
using ProPresenterCore.ProCore.Interop.Resi;
using Xunit;

namespace ProCore.Interop.Tests
{
    public unsafe class ResiTransferTests
    {
        [Fact]
        public void AboutInfoTransferReadsTheAboutInfoAndSuccess()
        {
            var strings = new[] { "Customer", "Encoder", "1.2.3", "https://manage.invalid/" };
            // The about-info record holds string pointers rather than inline text, so each string
            // is copied to unmanaged UTF-8 memory. The finally block frees every pointer after the
            // reads.
            var pointers = Array.ConvertAll(strings, Marshal.StringToCoTaskMemUTF8);
            try
            {
                var native = new ProResiTransferAboutInfo.__Internal { type = ProResiTransferType.kProResiTransferAboutInfo, success = 1 };
                native.aboutInfo.customerName = pointers[0];
                native.aboutInfo.encoderName = pointers[1];
                native.aboutInfo.encoderVersion = pointers[2];
                native.aboutInfo.manageURL = pointers[3];

                // Assert.IsType checks the exact type and returns it already cast, so the
                // about-info properties can be read.
                var transfer = Assert.IsType<AboutInfoTransfer>(Transfer.FromNative((ProResiTransfer.__Internal*) &native));

                Assert.True(transfer.Success);
                Assert.Equal(ProResiTransferType.kProResiTransferAboutInfo, transfer.Type);
                Assert.Equal(strings, new[] { transfer.AboutInfo.CustomerName, transfer.AboutInfo.EncoderName, transfer.AboutInfo.EncoderVersion, transfer.AboutInfo.ManageUrl });
            }
            finally
            {
                Array.ForEach(pointers, Marshal.FreeCoTaskMem);
            }
        }

        [Fact]
        public void EventStatusTransferReadsTheStatusAndSuccess()
        {
            // A success flag of 0 must read as false.
            var native = new ProResiTransferEventStatus.__Internal { type = ProResiTransferType.kProResiTransferEventStatus, success = 0 };
            native.status.currentState = ProResiStreamState.Started;
            native.status.requestedState = ProResiStreamState.Stopped;
            native.status.accountStatus = ProResiAccountStatus.InActive;
            native.status.fileUploadStatus.initialCount = 5;
            native.status.fileUploadStatus.currentCount = 2;
            // ErrorCodes is a flag set; both bits must come back together.
            native.status.errorCodes = ProResiErrorCode.NetworkOffline | ProResiErrorCode.FolderStartError;
            native.status.uploadHealth = ProResiUploadHealth.Warning;

            var transfer = Assert.IsType<EventStatusTransfer>(Transfer.FromNative((ProResiTransfer.__Internal*) &native));

            Assert.False(transfer.Success);
            Assert.Equal(ProResiStreamState.Started, transfer.Status.CurrentState);
            Assert.Equal(ProResiStreamState.Stopped, transfer.Status.RequestedState);
            Assert.Equal(ProResiAccountStatus.InActive, transfer.Status.AccountStatus);
            Assert.Equal(5, transfer.Status.FileUploadStatus.InitialCount);
            Assert.Equal(2, transfer.Status.FileUploadStatus.CurrentCount);
            Assert.Equal(ProResiErrorCode.NetworkOffline | ProResiErrorCode.FolderStartError, transfer.Status.ErrorCodes);
            Assert.Equal(ProResiUploadHealth.Warning, transfer.Status.UploadHealth);
        }

        [Fact]
        public void OtherKindsGiveAPlainTransferWhereAnyNonZeroFlagIsSuccess()
        {
            // A success value of 2 is used to show that Success is not limited to the value 1.
            var native = new ProResiTransfer.__Internal { type = ProResiTransferType.kProResiTransferStreamStart, success = 2 };

            var transfer = Transfer.FromNative(&native);

            // Comparing with typeof checks that the result is exactly the base Transfer and not a
            // subclass.
            Assert.Equal(typeof(Transfer), transfer.GetType());
            Assert.Equal(ProResiTransferType.kProResiTransferStreamStart, transfer.Type);
            Assert.True(transfer.Success);
        }
    }
}
