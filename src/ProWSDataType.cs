namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	/// Data type of a web socket message; Text is zero and Binary one. Null marks a message that
	/// carries no data.
	/// </summary>
	public enum ProWSDataType
	{
		Text,
		Binary,
		Null
	}
}
