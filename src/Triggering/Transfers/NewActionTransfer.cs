using System;
using System.IO;
using Google.Protobuf;
using Pro.Common.Mathematics;
using Pro.SerializationInterop.RVProtoData;
using Action = Pro.SerializationInterop.RVProtoData.Action;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The new action transfer is used to hand a new action from ProPresenter to the dispatcher.
    /// </summary>
    /// <remarks>
    /// The action is deserialized from the protocol buffer data provided by ProPresenter.
    /// </remarks>
    public class NewActionTransfer : TriggerTransfer {
        /// <inheritdoc />
        public unsafe NewActionTransfer(ProNewActionTransfer.__Internal* native) {
            this._native = native;
            
            // Must exist before MergeFrom, which fills it from the protobuf bytes.
            this.Action = new Action();

            // Reads exactly newActionDataSize bytes from the native buffer; a size of zero gives
            // an empty Action.
            using (var newActionStream = new UnmanagedMemoryStream((byte*) native->newActionData,
                (long) native->newActionDataSize)) {
                this.Action.MergeFrom(newActionStream);
            }
        }

        public override ProTriggerTransferType TransferType => ProTriggerTransferType.NewAction;
        private readonly unsafe ProNewActionTransfer.__Internal* _native = null;

        /// <summary>
        /// The action to be deserialized from ProPresenter into the dispatcher.
        /// </summary>
        public Action Action { get; }

        /// <summary>
        /// This transfer only carries data inward; nothing is returned.
        /// </summary>
        internal override void Apply() {
            // No action required
        }
    }
}
