using System;
using ProPresenterCore.ProCore.Interop.Utility;
using Google.Protobuf;

namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	///     This class represents all of the active analytics tracking things that can be done
	///     in the current running instance of an application.
	/// </summary>
	public class ProAnalyticsInstance
	{
		/// <summary>
		///     This is an event which fires any time an exception occurs within a analytics callback
		/// </summary>
		public static Action<Exception> ExceptionHandler { get; set; }

		/// <summary>
		///     This is a callback action used to handle anytime a general analytic event is fired
		/// </summary>
		public static AnalyticsCallbackDelegate AnalyticsHandler { get; set; }

		/// <summary>
		///     This is a function used to send an analytics message. Any information within the proto will be
		///     sent to a given handler.
		///     Editing this function will change the behavior of analytics in general
		/// </summary>
		/// <param name="proto">The proto to record.</param>
		public static unsafe void SendEvent(IMessage proto)
		{
			// Any failure, including a null-free serialization error or a native call failure, is
			// routed to ExceptionHandler and never rethrown; with no handler set it is silently
			// dropped.
			try
			{
				// A null message records nothing and raises nothing.
				if (null == proto) return;

				var messageBytes = proto.ToByteArray();
				// Pinning keeps the serialized bytes from moving while native code reads them, so
				// the pointer is only valid inside this block.
				fixed (byte* messagePtr = messageBytes)
				{
					// The callback passed here is the shared static delegate, so it stays
					// reachable for as long as the class is loaded.
					ProAnalytics.AnalyticRecord(new IntPtr(messagePtr), messageBytes.Length, AnalyticsCallback,
						IntPtr.Zero);
				}
			}
			catch (Exception e)
			{
				ExceptionHandler?.Invoke(e);
			}
		}

		/// <summary>
		///     Called by PACore whenever an analytics event is to be recorded - this can be changed by
		///     passing a different analytics call back
		/// </summary>
		/// <param name="eventName">the type of analytics being recorded</param>
		/// <param name="fields">All of the fields associated with an analytic event</param>
		/// <param name="fieldCount">The count of how many analytics fields are within the event</param>
		/// <param name="userData">Any data associated with the callback (unused by default)</param>
		private static unsafe void HandleAnalyticsCallback(string eventName, IntPtr fields, int fieldCount,
			IntPtr userData)
		{
			// This runs when native code calls back, so an exception must not escape into native
			// frames; it goes to ExceptionHandler instead.
			try
			{
				(string name, string value)[] outFields = null;
				// With a null fields pointer the handler receives null, not an empty array; a
				// non-null pointer with fieldCount 0 gives an empty array.
				if (fields != IntPtr.Zero)
				{
					// The pointer is read as a contiguous array of fieldCount records; fieldCount
					// must not exceed what native code supplied.
					var analyticFields = (ProAnalyticProperty.__Internal*) fields;

					outFields = new (string name, string value)[fieldCount];
					for (var i = 0; i < fieldCount; i++)
					{
						// Keys and values are copied into managed strings here, so the handler may
						// keep them after the native buffer is gone.
						outFields[i] = (StringMarshalling.StringFromCString(analyticFields[i].key),
							StringMarshalling.StringFromCString(analyticFields[i].value));
					}
				}

				AnalyticsHandler?.Invoke(eventName, outFields);
			}
			catch (Exception e)
			{
				ExceptionHandler?.Invoke(e);
			}
		}

		/// <summary>
		///     This is a pointer to the method which will be called whenever an analytics event is recorded
		///     This should be edited whenever you want to handle the way that the analytics fields are recorded
		/// </summary>
		public static ProAnalyticCallback AnalyticsCallback { get; } = HandleAnalyticsCallback;
	}
}
