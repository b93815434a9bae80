using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Google.Protobuf;
using Pro.Common.Collections;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The look transfer is used to provide the audience look and live identifier for a look.
    /// </summary>
    public class LookTransfer : TriggerTransfer {
        /// <inheritdoc />
        public unsafe LookTransfer(ProLookTransfer.__Internal* native) {
            this._native = native;
            // The look ID is read from the record's lookID; Apply writes LiveID through liveID.
            this.LookID = *(Guid*) &native->lookID;
            this.LookName = StringMarshalling.StringFromCString(native->lookName);
        }

        public override ProTriggerTransferType TransferType => ProTriggerTransferType.Look;

        /// <summary>
        /// Kept so that Apply can write the live ID and look data back.
        /// </summary>
        private unsafe ProLookTransfer.__Internal* _native = null;
        public Guid LookID { get; }
        public string LookName { get; }

        public ProAudienceLook AudienceLook { get; set; }

        /// <summary>
        /// Defaults to Guid.Empty when unset, and is written back in every case.
        /// </summary>
        public Guid LiveID { get; set; }

        /// <summary>
        /// The live ID is written unconditionally, before the optional look data.
        /// </summary>
        internal unsafe override void Apply() {
            *(Guid*) this._native->liveID = this.LiveID;

            // When no audience look is given, only the live ID is returned.
            if (this.AudienceLook != null) {
                // Find # of bytes of protocol buffer data to serialize
                var outAudienceLookSize = this.AudienceLook.CalculateSize();

                // The buffer holds exactly the serialized look bytes.
                this._native->lookData = ProCore.DataTransferAlloc((uint) outAudienceLookSize);
                this._native->lookDataSize = (uint) outAudienceLookSize;

                // Capacity equals length, so writing past the calculated size throws.
                var stream = new UnmanagedMemoryStream((byte*) this._native->lookData.ToPointer(), outAudienceLookSize,
                    outAudienceLookSize, FileAccess.Write);
                this.AudienceLook.WriteTo(stream);
            }
        }
    }
}
