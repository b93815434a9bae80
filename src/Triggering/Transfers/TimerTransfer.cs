/*
 * Moves timer data between native and managed code: the constructor reads the timer id, name,
 * action and an optional protobuf configuration from the native record, and Apply serializes the
 * Timer property into a buffer from ProCore.DataTransferAlloc and stores that buffer's pointer and
 * size back in the record.
 */
using System;
using System.IO;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers
{
    public class TimerTransfer : TriggerTransfer
    {
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.Timer;

        public Guid TimerID { get; }
        public string TimerName { get; }
        public ProTimerActionType TimerActionType { get; }
        public Timer Timer { get; set; }
        public Timer.Types.Configuration TimerConfiguration { get; } = new Timer.Types.Configuration();

        internal unsafe TimerTransfer(ProTimerTransfer.__Internal* native)
        {
            _native = native;

            this.TimerID = *(Guid*)native->timerID;
            this.TimerName = StringMarshalling.StringFromCString(native->timerName);
            this.TimerActionType = native->timerAction;

            // With a null configuration pointer, TimerConfiguration stays an empty default message
            // rather than null.
            if (native->timerConfiguration != IntPtr.Zero)
            {
                var dataStream = new UnmanagedMemoryStream((byte*)native->timerConfiguration, native->timerConfigurationSize);
                this.TimerConfiguration.MergeFrom(dataStream);
            }
        }

        unsafe internal override void Apply()
        {
            if (this.Timer != null)
            {
                var size = this.Timer.CalculateSize();
                _native->timerData = ProCore.DataTransferAlloc((uint)size);
                _native->timerSize = (uint) size;

                // Capacity and length both equal the computed size, so the stream covers exactly
                // the allocated bytes and writing past them would fail.
                var dataStream = new UnmanagedMemoryStream((byte*)_native->timerData, size, size, FileAccess.Write);
                this.Timer.WriteTo(dataStream);
            }
        }

        private unsafe ProTimerTransfer.__Internal* _native;
    }
}
