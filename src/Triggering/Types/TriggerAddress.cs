using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace ProPresenterCore.ProCore.Interop.Triggering.Types {
    /// <summary>
    /// The address type is used to identify a trigger cue and action.
    /// </summary>
    public sealed class TriggerAddress {
        /// <summary>
        /// Reads a native trigger address. The client object is the target of the GCHandle held in
        /// the record's client data, or null when there is none.
        /// </summary>
        internal unsafe TriggerAddress(IntPtr native) {
            var address = (ProTriggerAddress.__Internal*) native.ToPointer();
            this.Cue = *(Guid*) &address->cue;
            this.Action = *(Guid*) &address->action;
            this.ClientId = address->clientId;
            this.Handle = new TriggerHandle(address->handle);
            this.ClientObject = address->clientData != IntPtr.Zero ? GCHandle.FromIntPtr(address->clientData).Target : null;
        }

        /// <summary>
        /// The unique identifier for a trigger cue.
        /// </summary>
        public Guid Cue { get; }

        /// <summary>
        /// The unique identifier for the trigger action within a cue.
        /// </summary>
        public Guid Action { get; }

        /// <summary>
        /// An identifier for associating with client-side operations.
        /// </summary>
        public int ClientId { get; }

        /// <summary>
        /// The handle of the trigger.
        /// </summary>
        public TriggerHandle Handle { get; }

        /// <summary>
        /// A client-provided object.
        /// </summary>
        public object ClientObject { get; }
    }
}
