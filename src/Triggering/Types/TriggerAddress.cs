using System;
using System.Diagnostics.CodeAnalysis;

namespace ProPresenterCore.ProCore.Interop.Triggering.Types {
    /// <summary>
    /// The address type is used to identify a trigger cue and action.
    /// </summary>
    public sealed class TriggerAddress {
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
