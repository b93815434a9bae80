using ProPresenterCore.ProCore.Interop.Resi.Types;

namespace ProPresenterCore.ProCore.Interop.Resi
{
    /// <summary>
    /// This is the result of an event-status request to the streaming encoder service.
    /// </summary>
    public class EventStatusTransfer : Transfer
    {
        /// <summary>
        /// Reads the event-status record that follows the common transfer header.
        /// </summary>
        internal unsafe EventStatusTransfer(ProResiTransfer.__Internal* native)
            : base(ToSuccess(native->success), native->type)
        {
            Status = new EventStatus(((ProResiTransferEventStatus.__Internal*)native)->status);
        }

        public EventStatus Status { get; }
    }
}
