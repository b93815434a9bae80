/*
 * Answers a native request for the slide behind a mask ID. A Slide set on MaskSlide is serialized
 * by Apply into a buffer of exactly its encoded size, and that buffer's pointer and length are
 * stored back in the native record.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The mask slide transfer is used to provide the mask slide for a mask.
    /// </summary>
    public class MaskSlideTransfer : TriggerTransfer {
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.MaskSlide;

        public unsafe MaskSlideTransfer(ProMaskSlideTransfer.__Internal* native) {
            this._native = native;
            // Reads the Guid from the address of the maskID field.
            this.MaskID = *(Guid*)&native->maskID;
        }
        
        private unsafe ProMaskSlideTransfer.__Internal* _native = null;
        public Guid MaskID { get; }
        public Slide MaskSlide { get; set; }

        internal unsafe override void Apply() {
            // A null MaskSlide leaves the native slide data and size untouched.
            if (this.MaskSlide != null) {
                var slideSize = this.MaskSlide.CalculateSize();

                this._native->maskSlideData = ProCore.DataTransferAlloc((uint) slideSize);
                this._native->maskSlideDataSize = (uint) slideSize;
                
                var stream = new UnmanagedMemoryStream((byte*)this._native->maskSlideData.ToPointer(), slideSize,
                    slideSize, FileAccess.Write);

                this.MaskSlide.WriteTo(stream);
            }
        }
    }
}
