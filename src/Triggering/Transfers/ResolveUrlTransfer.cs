using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The resolve url transfer is used to resolve a URL provided by ProPresenter into its
    /// resolved location.
    /// </summary>
    public class ResolveUrlTransfer : TriggerTransfer {
        /// <inheritdoc />
        internal unsafe ResolveUrlTransfer(ProResolveURLTransfer.__Internal* native) {
            // The native pointer is kept for Apply.
            this._native = native;
            
            // Must exist before MergeFrom fills it with urlProtoSize bytes.
            this.Url = new URL();

            using (var urlProtoStream = new UnmanagedMemoryStream
                ((byte*) native->urlProtoBuffer, native->urlProtoSize)) {
                this.Url.MergeFrom(urlProtoStream);
            }
        }

        public override ProTriggerTransferType TransferType => ProTriggerTransferType.ResolveURL;
        private readonly unsafe ProResolveURLTransfer.__Internal* _native = null;

        /// <summary>
        /// The raw asset URL.
        /// </summary>
        public URL Url { get; }

        /// <summary>
        /// The resolved url contents.
        /// </summary>
        public string ResolvedUrl { get; set; }

        /// <summary>
        /// Writes the result into a buffer of resolvedUrlSize bytes that the native side provides,
        /// instead of allocating one.
        /// </summary>
        internal unsafe override void Apply() {
            // A null or empty ResolvedUrl counts as unresolved, and nothing else is written.
            this._native->wasResolved = (uint) (string.IsNullOrEmpty(this.ResolvedUrl) ? 0 : 1);
            
            if (this._native->wasResolved == 1) {
                var resolvedUrlStr = this.ResolvedUrl;
                // The buffer size comes from the native side; for example, 256 bytes allows at
                // most 255 UTF-8 bytes plus the terminator.
                var pResolvedUrlBuffer = (byte*) this._native->resolvedUrl.ToPointer();
                
                try {
                    int byteCount;

                    fixed(char* pResolvedUrl = resolvedUrlStr) {
                        // One byte of the buffer is left as the null terminator.
                        byteCount = Encoding.UTF8.GetBytes(pResolvedUrl, resolvedUrlStr.Length, 
                            pResolvedUrlBuffer, (int) this._native->resolvedUrlSize - 1);
                    }

                    // The terminator goes right after the encoded bytes, at most at index
                    // resolvedUrlSize - 1.
                    pResolvedUrlBuffer[byteCount] = 0;
                }
                catch(ArgumentException) {
                    // GetBytes throws ArgumentException when the encoded form does not fit, so an
                    // oversized URL is reported as unresolved.
                    this._native->wasResolved = 0;
                }
            }
        }
    }
}
