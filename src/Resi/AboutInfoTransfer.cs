using ProPresenterCore.ProCore.Interop.Resi.Types;

namespace ProPresenterCore.ProCore.Interop.Resi
{
    /// <summary>
    /// This is the result of an about-info request to the streaming encoder service.
    /// </summary>
    public class AboutInfoTransfer : Transfer
    {
        public AboutInfo AboutInfo { get; }
    }
}
