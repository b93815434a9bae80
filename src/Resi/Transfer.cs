/*
 * Wraps a Resi transfer record from native code with its type and a success flag; FromNative
 * builds a subclass for about-info and event-status records and the plain Transfer for every other
 * type.
 */
using System;
using System.Runtime.CompilerServices;

namespace ProPresenterCore.ProCore.Interop.Resi
{
    public class Transfer
    {
        public ProResiTransferType Type { get; }
        public bool Success { get; }

        public Transfer(Boolean success, ProResiTransferType type)
        {
            Type = type;
            Success = success;
        }

        internal static unsafe Transfer FromNative(ProResiTransfer.__Internal* native)
        {
            switch (native->type)
            {
                case ProResiTransferType.kProResiTransferAboutInfo:
                    {
                        return new AboutInfoTransfer(native);
                    }
                case ProResiTransferType.kProResiTransferEventStatus:
                    {
                        return new EventStatusTransfer(native);
                    }
            }

            var success = ToSuccess(native->success);

            return new Transfer(success, native->type);
        }

        /// <summary>
        /// Any non-zero value counts as success, so 1 and 255 both give true.
        /// </summary>
        protected static Boolean ToSuccess(UInt32 success)
        {
            return (success != 0);
        }
    }
}
