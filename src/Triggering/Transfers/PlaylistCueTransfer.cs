/*
 * Exposes a native request for the cue of a playlist entry. The constructor copies the entry's
 * identity, name, source type, cue handle and retrigger flag. Apply writes back a serialized Cue
 * together with an optional client-object handle.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Triggering.Types;
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    public class PlaylistCueTransfer : TriggerTransfer {
        public unsafe PlaylistCueTransfer(ProPlaylistCueTransfer.__Internal* native) {
            this._native = native;
            this.PlaylistID = *(Guid*) native->playlistID;
            this.PlaylistName = StringMarshalling.StringFromCString(native->playlistName);
            this.PlaylistSource = native->playlistSource;
            this.CueHandle = new TriggerHandle(native->cueHandle);
            // Any nonzero native value counts as true.
            this.AlwaysRetrigger = native->alwaysRetrigger != 0;
        }

        public override ProTriggerTransferType TransferType => ProTriggerTransferType.PlaylistCue;

        private readonly unsafe ProPlaylistCueTransfer.__Internal* _native = null;

        public ProPlaylistSourceType PlaylistSource { get; }

        public Guid PlaylistID { get; }

        public string PlaylistName { get; }

        public bool AlwaysRetrigger { get; }

        public TriggerHandle CueHandle { get; }

        public Cue Cue { set; get; }

        public object ClientObject { set; get; }

        internal override unsafe void Apply() {
            // An unset Cue also skips the client object, so clientData is written only together
            // with a cue.
            if (this.Cue == null) {
                return;
            }

            var cueBufferSize = this.Cue.CalculateSize();

            this._native->cue = ProCore.DataTransferAlloc((uint) cueBufferSize);
            this._native->cueSize = (uint) cueBufferSize;

            var stream = new UnmanagedMemoryStream
                ((byte*) this._native->cue, cueBufferSize, cueBufferSize, FileAccess.Write);

            this.Cue.WriteTo(stream);
            
            // Uses the same encoding as the other cue transfers: a new GCHandle pointer for a
            // non-null object, and IntPtr.Zero otherwise.
            this._native->clientData = this.ClientObject != null
                ? GCHandle.ToIntPtr(GCHandle.Alloc(this.ClientObject))
                : IntPtr.Zero;
        }
    }
}
