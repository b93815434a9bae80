/*
 * Lists video device kinds by connection type, with Unknown as zero.
 */
namespace ProPresenterCore.ProCore.Interop
{
	public enum ProVideoDeviceType
	{
		Unknown,
		DVI,
		SDI,
		NDI,
		Syphon,
		Placeholder
	}
}
