using System;
using System.Runtime.InteropServices;

namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	/// Defines a delegate method used to respond to web socket messages.
	/// </summary>
	/// <param name="clientHandle">The handle of the client that sent the message.</param>
	/// <param name="endpoint">Indicates which web socket endpoint the message was received on.</param>
	/// <param name="userData">The user data assigned to the particular web socket endpoint.</param>
	/// <param name="clientUserData">The user data assigned to the particular web socket client.</param>
	/// <param name="messageData">The data of the message received from the client.</param>
	/// <param name="responseData">The data of the message to be sent back to the client.</param>
	/// <returns>The data type of the response message.</returns>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	public delegate uint ProWSMessageCallback(ulong clientHandle, ProNetworkEndpointType endpoint, IntPtr userData, IntPtr clientUserData, IntPtr messageData, IntPtr responseData);
}
