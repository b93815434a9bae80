/*
 * Holds the initial and current file-upload counts taken from a native Resi file-upload status
 * struct passed by value.
 */
namespace ProPresenterCore.ProCore.Interop.Resi.Types
{
    public class FileUploadStatus
    {
        public int InitialCount { get; }
        public int CurrentCount { get; }

        public FileUploadStatus(ProResiFileUploadStatus.__Internal fileUploadStatus)
        {
            this.InitialCount = fileUploadStatus.initialCount;
            this.CurrentCount = fileUploadStatus.currentCount;
        }
    }
}
