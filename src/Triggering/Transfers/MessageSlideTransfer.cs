/*
 * Carries a message action decoded from native protobuf bytes and returns an optional Slide and
 * Message for rendering. The constructor decodes the action once. Apply then serializes whichever
 * of Slide and Message are set, each into its own buffer sized by CalculateSize, and stores each
 * pointer and length in the native record.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Google.Protobuf;
using Pro.Common.Collections;
using Pro.SerializationInterop.RVProtoData;
using Action = Pro.SerializationInterop.RVProtoData.Action;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The message slide transfer is used to provide message and message slide
    /// content for rendering.
    /// </summary>
    /// <remarks>
    /// The transfer will accept a <see cref="Message"/> and a <see cref="Slide"/>. Both
    /// the slide and the message types are serializable protocol types.
    /// </remarks>
    public class MessageSlideTransfer : TriggerTransfer {
        /// <inheritdoc />
        internal unsafe MessageSlideTransfer(ProMessageSlideTransfer.__Internal* native) {
            this._native = native;

            // The stream covers exactly messageSize bytes at messageAction and is disposed after
            // the merge; with zero bytes, MergeFrom leaves the action at its defaults.
            using (var messageActionStream = new UnmanagedMemoryStream
                ((byte*) native->messageAction, native->messageSize)) {
                this.MessageAction.MergeFrom(messageActionStream);
            }
        }

        public override ProTriggerTransferType TransferType => ProTriggerTransferType.MessageSlide;
        public Slide Slide { get; set; }
        public Message Message { get; set; }
        /// <summary>
        /// The initializer runs before the constructor body, so this instance already exists when
        /// the constructor merges into it.
        /// </summary>
        public Action.Types.MessageType MessageAction { get; } = new Action.Types.MessageType();
        private unsafe ProMessageSlideTransfer.__Internal* _native = null;

        /// <summary>
        /// Slide and Message are handled independently: either, both or neither may be written, and
        /// a null one leaves its native pointer and size unchanged.
        /// </summary>
        internal unsafe override void Apply() {
            if (this.Slide != null) {
                var slideSize = this.Slide.CalculateSize();

                this._native->slide = ProCore.DataTransferAlloc((uint) slideSize);
                this._native->slideSize = (uint) slideSize;

                var slideStream = new UnmanagedMemoryStream
                    ((byte*) this._native->slide.ToPointer(), slideSize, slideSize, FileAccess.Write);

                this.Slide.WriteTo(slideStream);
            }

            if (this.Message != null) {
                var messageSize = this.Message.CalculateSize();

                this._native->messageData = ProCore.DataTransferAlloc((uint) messageSize);
                this._native->messageDataSize = (uint) messageSize;

                var messageStream = new UnmanagedMemoryStream
                    ((byte*) this._native->messageData.ToPointer(), messageSize, messageSize, FileAccess.Write);

                this.Message.WriteTo(messageStream);
            }
        }
    }
}
