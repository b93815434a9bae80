using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace ProPresenterCore.ProCore.Interop.Triggering.Types {
    /// <summary>
    /// The trigger handle type is an opaque identifier used by ProPresenter
    /// to track triggers.
    /// </summary>
    public sealed class TriggerHandle : IEquatable<TriggerHandle> {
        /// <summary>
        /// The handle value indicating that no trigger handle is assigned.
        /// </summary>
        public static readonly TriggerHandle Invalid = new TriggerHandle(0ul);
        
        /// <summary>
        /// Equality and hashing depend only on this value, so two instances with the same raw value
        /// act as one key.
        /// </summary>
        public ulong RawValue { get; }
        public TriggerHandle(ulong value) {
            this.RawValue = value;
        }
        
        public override int GetHashCode() {
            return this.RawValue.GetHashCode();
        }

         public override bool Equals(object obj) {
            // Compares references first, then falls back to comparing raw values for any
            // TriggerHandle argument.
            return this == obj || (obj is TriggerHandle other && this.Equals(other));
        }

        /// <summary>
        /// Performs an equality check between two handles by comparing their raw values.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns><c>true</c> on success or <c>false</c> on failure.</returns>
        public bool Equals(TriggerHandle other) {
            // A null argument is never equal, even though this instance is not null.
            return !(other is null) && this.RawValue == other.RawValue;
        }

        /// <summary>
        /// Determines if two handles are equal.
        /// </summary>
        /// <remarks>
        /// The raw values of the handles are used to determine equality; two <c>null</c>
        /// handles are equal, and a <c>null</c> handle is not equal to any other handle.
        /// </remarks>
        /// <param name="lhs">The left hand side handle</param>
        /// <param name="rhs">The right hand side handle</param>
        /// <returns>True if the given handles are equal.</returns>
        public static bool operator==(TriggerHandle lhs, TriggerHandle rhs) {
            return lhs is null ? rhs is null : lhs.Equals(rhs);
        }
        
        public static bool operator!=(TriggerHandle lhs, TriggerHandle rhs) {
            return !(lhs == rhs);
        }
    }
}
