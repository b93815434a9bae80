/*
 * Answers a native request for a macro by identifier. The constructor reads the macro ID and name,
 * managed code sets Macro, and Apply serializes it into memory from the transfer allocator.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The macro transfer is used to provide the macro for a requested macro identifier.
    /// </summary>
    public class MacroTransfer : TriggerTransfer {
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.Macro;

        public unsafe MacroTransfer(ProMacroTransfer.__Internal* native) {
            this._native = native;
            // Reinterprets the native ID field's 16 bytes as a Guid.
            this.MacroID = *(Guid*)native->macroID;
            this.MacroName = StringMarshalling.StringFromCString(native->macroName);
        }
        
        public Guid MacroID { get; }
        public string MacroName { get; }
        public MacrosDocument.Types.Macro Macro { get; set; }

        private readonly unsafe ProMacroTransfer.__Internal* _native = null;

        /// <summary>
        /// When Macro is null nothing is written, so the native macro pointer and size keep their
        /// incoming values.
        /// </summary>
        internal unsafe override void Apply() {
            if (this.Macro != null) {
                // Find # of bytes of protocol buffer data to serialize
                var outMacroSize = this.Macro.CalculateSize();

                this._native->macro = ProCore.DataTransferAlloc((uint) outMacroSize);
                this._native->macroSize = (uint) outMacroSize;

                // The stream is bounded by the computed size, so writing more than CalculateSize
                // reported makes the stream throw instead of running past the allocation.
                var stream = new UnmanagedMemoryStream((byte*) this._native->macro.ToPointer(), outMacroSize,
                    outMacroSize, FileAccess.Write);
                this.Macro.WriteTo(stream);
            }
        }
    }
}
