using System;
using System.Diagnostics.CodeAnalysis;
using Pro.Common.Mathematics;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Triggering.Types;
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The element has text transfer is used to determine if a slide element is to be treated as having text.
    /// </summary>
    public class ElementHasTextTransfer : TriggerTransfer {
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.ElementHasText;

        /// <inheritdoc />
        public unsafe ElementHasTextTransfer(ProElementHasTextTransfer.__Internal* native) {
            this._native = native;
            this.ElementID = *(Guid*) native->elementID;
            // Text fields become empty strings when the native pointer is null.
            this.ElementName = StringMarshalling.StringFromCString(native->elementName);
            // Links to the resource that owns the slide element.
            this.SlideLink = new ResourceAddress(native->slideLink);
            this.StageMessage = StringMarshalling.StringFromCString(native->stageMessage);
        }

        /// <summary>
        /// Kept so that Apply can write the answer back.
        /// </summary>
        private unsafe ProElementHasTextTransfer.__Internal* _native = null;

        /// <summary>
        /// The element ID.
        /// </summary>
        public Guid ElementID { get; }

        /// <summary>
        /// The element name.
        /// </summary>
        public string ElementName { get; }

        /// <summary>
        /// Whether the provided element has text.
        /// </summary>
        public bool HasText { set; get; }

        /// <summary>
        /// The link to the resource the slide element belongs to.
        /// </summary>
        public ResourceAddress SlideLink { get; }

        /// <summary>
        /// The stage message of the outgoing slide.
        /// </summary>
        public string StageMessage { get; }

        /// <summary>
        /// Always writes a result; with HasText unset the native side receives 0 (false).
        /// </summary>
        internal override unsafe void Apply() {
            // The native flag is a uint, so the bool is sent as 1 or 0.
            this._native->hasText = (uint) (this.HasText ? 1 : 0);
        }
    }
}
