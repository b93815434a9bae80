namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	/// Data type of a web socket message; Text is zero and Binary one.
	/// </summary>
	public enum ProWSDataType
	{
		Text,
		Binary
	}
}
