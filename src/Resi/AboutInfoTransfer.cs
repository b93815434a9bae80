using ProPresenterCore.ProCore.Interop.Resi.Types;

namespace ProPresenterCore.ProCore.Interop.Resi
{
    /// <summary>
    /// This is the result of an about-info request to the streaming encoder service.
    /// </summary>
    public class AboutInfoTransfer : Transfer
    {
        /// <summary>
        /// Reads the about-info record that follows the common transfer header.
        /// </summary>
        internal unsafe AboutInfoTransfer(ProResiTransfer.__Internal* native)
            : base(ToSuccess(native->success), native->type)
        {
            AboutInfo = new AboutInfo(((ProResiTransferAboutInfo.__Internal*)native)->aboutInfo);
        }

        public AboutInfo AboutInfo { get; }
    }
}
