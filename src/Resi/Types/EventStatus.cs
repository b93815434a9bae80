/*
 * Snapshots a native Resi event-status struct passed by value: stream states, account status,
 * error flags and upload health are taken as enums, and the nested file-upload counts become a
 * FileUploadStatus object.
 */
namespace ProPresenterCore.ProCore.Interop.Resi.Types
{
    public class EventStatus
    {
        public ProResiStreamState CurrentState { get; }
        public ProResiStreamState RequestedState { get; }
        public ProResiAccountStatus AccountStatus { get; }
        public FileUploadStatus FileUploadStatus { get; }
        public ProResiErrorCode ErrorCodes { get; }
        public ProResiUploadHealth UploadHealth { get; }

        public EventStatus(ProResiEventStatus.__Internal eventStatus)
        {
            this.CurrentState = eventStatus.currentState;
            this.RequestedState = eventStatus.requestedState;
            this.AccountStatus = eventStatus.accountStatus;
            this.FileUploadStatus = new FileUploadStatus(eventStatus.fileUploadStatus);
            // ErrorCodes is a flags value and may hold several errors at once.
            this.ErrorCodes = eventStatus.errorCodes;
            this.UploadHealth = eventStatus.uploadHealth;
        }
    }
}
