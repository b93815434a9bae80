/*
 * Answers a native request for a prop's cue. The constructor reads the prop ID, name and cue
 * handle. Apply serializes PropCue into a buffer of its exact encoded size and then stores the
 * client object, if any, as a GCHandle pointer.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Triggering.Types;
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    public class PropCueTransfer : TriggerTransfer {
        public unsafe PropCueTransfer(ProPropCueTransfer.__Internal* native) {
            this._native = native;
            this.PropID = *(Guid*) native->propID;
            this.PropName = StringMarshalling.StringFromCString(native->propName);
            this.PropCueHandle = new TriggerHandle(native->propCueHandle);
        }

        public override ProTriggerTransferType TransferType => ProTriggerTransferType.PropCue;

        private unsafe ProPropCueTransfer.__Internal* _native = null;

        public Guid PropID { get; }

        public string PropName { get; }

        public TriggerHandle PropCueHandle { get; }

        public Cue PropCue { set; get; }

        public object ClientObject { set; get; }

        internal override unsafe void Apply() {
            // A null PropCue returns before anything is written, including clientData.
            if (this.PropCue == null) {
                return;
            }

            var cueBufferSize = this.PropCue.CalculateSize();

            this._native->propCue = ProCore.DataTransferAlloc((uint)cueBufferSize);
            this._native->propCueSize = (uint)cueBufferSize;

            var stream = new UnmanagedMemoryStream
                ((byte*) this._native->propCue, cueBufferSize, cueBufferSize, FileAccess.Write);

            this.PropCue.WriteTo(stream);
            
            // IntPtr.Zero marks that there is no client object; otherwise the handle keeps the
            // object reachable until it is freed.
            this._native->clientData = this.ClientObject != null
                ? GCHandle.ToIntPtr(GCHandle.Alloc(this.ClientObject))
                : IntPtr.Zero;
        }
    }
}
