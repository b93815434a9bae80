using ProPresenterCore.ProCore.Interop.Resi.Types;

namespace ProPresenterCore.ProCore.Interop.Resi
{
    /// <summary>
    /// This is the result of an event-status request to the streaming encoder service.
    /// </summary>
    public class EventStatusTransfer : Transfer
    {
        public EventStatus Status { get; }
    }
}
