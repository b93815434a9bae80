/*
 * Answers a native request for the cue that follows a trigger handle. Only when NextCue is set,
 * Apply writes three things into the native record in this order: the serialized cue, the
 * serialized trigger options if set, and a GCHandle to the client object.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Triggering.Types;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    public class NextCueTransfer : TriggerTransfer {
        public unsafe NextCueTransfer(ProNextCueTransfer.__Internal* native) {
            this._native = native;
            this.NextCueHandle = new TriggerHandle(this._native->nextHandle);
        }

        public override ProTriggerTransferType TransferType => ProTriggerTransferType.NextCue;

        private unsafe ProNextCueTransfer.__Internal* _native = null;

        public TriggerHandle NextCueHandle { get; }

        public Cue NextCue { set; get; }

        public TriggerOptions Options { set; get; }

        public object ClientObject { set; get; }

        internal override void Apply() {
            // Without a cue, the options and the client object are skipped as well, even when they
            // are set.
            if (this.NextCue == null) {
                return;
            }

            this.ApplyCue();
            this.ApplyTriggerOptions();
            this.ApplyClientData();
        }

        private unsafe void ApplyCue() {
            if (this.NextCue == null) {
                return;
            }

            // The same uint size is used for both the allocation and the stream length; for
            // example, a 42-byte cue gets a 42-byte buffer and nextCueSize 42.
            var cueBufferSize = (uint)this.NextCue.CalculateSize();
            this._native->nextCueData = ProCore.DataTransferAlloc(cueBufferSize);
            this._native->nextCueSize = cueBufferSize;

            var stream = new UnmanagedMemoryStream
                ((byte*) this._native->nextCueData, cueBufferSize, cueBufferSize, FileAccess.Write);

            this.NextCue.WriteTo(stream);
        }

        private unsafe void ApplyTriggerOptions() {
            if (this.Options == null) {
                return;
            }

            var optionsBufferSize = (uint)this.Options.CalculateSize();
            this._native->triggerOptionsData = ProCore.DataTransferAlloc(optionsBufferSize);
            this._native->triggerOptionsSize = optionsBufferSize;

            var stream = new UnmanagedMemoryStream((byte*) this._native->triggerOptionsData,
                optionsBufferSize, optionsBufferSize, FileAccess.Write);

            this.Options.WriteTo(stream);
        }

        /// <summary>
        /// A non-null client object is wrapped in a new GCHandle, which is the form TriggerAddress
        /// decodes with GCHandle.FromIntPtr; the handle keeps the object alive until it is freed. A
        /// null object writes IntPtr.Zero.
        /// </summary>
        private unsafe void ApplyClientData() {
            this._native->clientData = this.ClientObject != null
                ? GCHandle.ToIntPtr(GCHandle.Alloc(this.ClientObject))
                : IntPtr.Zero;
        }
    }
}
