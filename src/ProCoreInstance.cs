/*
 * Wraps one native engine instance for a WPF host. The constructor fills a zeroed create-info
 * struct with settings and native callbacks, creates the instance, and keeps each callback
 * delegate it builds referenced so the collector cannot reclaim it while native code holds its
 * function pointer. Each native callback is guarded by CatchException, copies or parses the native
 * data, and hands it to one of the public handler properties, mostly by queueing onto the
 * dispatcher. Public methods serialize protobuf messages or UTF-8 strings, pin them for one native
 * call, and hide raw-pointer base overloads behind obsolete stubs that throw. Client objects given
 * to triggers become GCHandles, which are freed when the engine reports the operation Released.
 */
using Google.Protobuf;
using Pro.Common.Collections;
using Pro.Common.Logging;
using Pro.Common.Time;
using Pro.Common.Versioning;
using Pro.SerializationInterop.RVProtoData;
using static Pro.SerializationInterop.RVProtoData.Action.Types;
using static Pro.SerializationInterop.RVProtoData.Graphics.Types;
using static Pro.SerializationInterop.RVProtoData.Media.Types;
using static Pro.SerializationInterop.RVProtoData.ProLink.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ProPresenterCore.ProCore.Interop.Resi;
using ProPresenterCore.ProCore.Interop.Resi.Types;
using ProPresenterCore.ProCore.Interop.Triggering;
using ProPresenterCore.ProCore.Interop.Triggering.Transfers;
using ProPresenterCore.ProCore.Interop.Triggering.Types;
using Action = Pro.SerializationInterop.RVProtoData.Action;
using DestinationGroup = ProPresenterCore.ProCore.Interop.Resi.Types.DestinationGroup;
using EncoderProfile = ProPresenterCore.ProCore.Interop.Resi.Types.EncoderProfile;

namespace ProPresenterCore.ProCore.Interop
{
	public class ProCoreInstance : ProCoreInstanceBase
	{
		/// <summary>
		/// At 96 DPI one bitmap pixel maps to one WPF device-independent unit, so preview bitmaps
		/// built here show at their pixel size.
		/// </summary>
		private const int PreviewBitmapDPI = 96;

		/// <summary>
		/// Windows Presentation Foundation's expected format for converting native bitmaps
		/// </summary>
		private static readonly PixelFormat PreviewBitmapPixelFormat = PixelFormats.Bgra32;
		
		/// <summary>
		/// Held in a field so the delegate handed to the engine as MessageCallback stays reachable
		/// for the life of the instance.
		/// </summary>
		private readonly ProMessageCallback _messageCallback;
		/// <summary>
		/// May be null; CatchException then drops the exceptions it catches.
		/// </summary>
		private readonly Action<Exception> _exceptionHandler;
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		/// <summary>
		/// Strong references to every delegate the engine may call back through; a delegate that is
		/// collected while native code still holds its pointer would crash the process. Filled by
		/// the constructor, RetainCallbacks and ReleaseCallbacks, and cleared only in Dispose.
		/// </summary>
		private readonly HashSet<Delegate> _delegateHandles = new HashSet<Delegate>();
		/// <summary>
		/// One managed wrapper per device type, kept so the same delegate instance stays alive and
		/// can be passed again to the native remove call.
		/// </summary>
		private Dictionary<ProDeviceType, ProDeviceChangedCallback> _deviceCallbacks = new Dictionary<ProDeviceType, ProDeviceChangedCallback>();
		/// <summary>
		/// Kept after construction only so Dispose can release the native struct after the instance
		/// is destroyed.
		/// </summary>
		private ProCoreInstanceCreateInfo? _createInfo;

		/// <summary>
		/// Host-supplied handlers; the private callbacks below forward engine events to them, and
		/// any left null simply receives nothing.
		/// </summary>
		public TriggerTransferDelegate? TriggerTransferHandler { get; set; }
		public OperationStateChangedDelegate? OperationHandler { get; set; }
		public ResourceStateChangedDelegate? ResourceHandler { get; set; }
		public TransportStatusChangedDelegate? TransportStatusChanged { get; set; }
		public AudioInputStatusChangedDelegate? AudioInputStatusChanged { get; set; }
		public ScreenCaptureStatusChangedDelegate? ScreenCaptureStatusChanged { get; set; }
		public ResiTransferDelegate? ResiTransferHandler { get; set; }
		public ImageRequestTransferDelegate? ImageRequestTransferHandler { get; set; }
		public CloseDisplayButtonClickedDelegate? CloseDisplayButtonClicked { get; set; }
		public SendCommunicationDelegate? SendCommunication { get; set; }
		public VideoInputStatusChangedDelegate? VideoInputStatusChanged { get; set; }
		public UpdateAudioInputDelegate? UpdateAudioInput { get; set; }
		public StopTimelineCallbackDelegate? StopTimelineHandler { get; set; }
		/// <summary>
		/// Returning true accepts the websocket connection; null or false makes the connected
		/// callback report 0 to the engine.
		/// </summary>
		public Func<ulong, ProNetworkEndpointType, bool>? ConnectedWSCallback { get; set; }
		public Action<ulong>? DisconnectedWSCallback { get; set; }
		/// <summary>
		/// Receives text messages from web-message, remote and stage endpoints; a non-null return
		/// is sent back as the reply.
		/// </summary>
		public Func<ulong, string, string?>? MessagesWSCallback { get; set; }
		public Action<NetworkAPI>? NetworkAPICallback { get; set; }
		/// <summary>
		/// These two return the reply for a binary request; returning null sends no reply.
		/// </summary>
		public Func<NetworkAPI_v1, ProApiOut?>? APIV1Callback { get; set; }
		public Func<HandlerIn, ProApiOut?>? LinkCallback { get; set; }

		[SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
		[SuppressMessage("Style", "IDE0042:Deconstruct variable declaration", Justification = "Unmanaged pointer derived from outer struct, assigned in updated code")]
		public unsafe ProCoreInstance(System.Windows.Threading.Dispatcher dispatcher, ProMessageCallback? messageHandler, Action<Exception>? exceptionHandler, string installPath,
			bool showAdvancedOnScreenStats, bool ndiShowLocalSources, string ndiInputGroups, string ndiExtraIPs
			): base(null, false)
		{
			// The dispatcher whose thread receives the handler calls made through the
			// InvokeOnDispatcher helpers.
			_dispatcher = dispatcher;
			ProCoreInstanceCreateInfo createInfo = new ProCoreInstanceCreateInfo();
			// Every byte of the native struct is cleared first, so any field not set below starts
			// as zero or a null pointer rather than whatever the allocation held.
			byte* pArr = (byte*)createInfo.__Instance.ToPointer();
			for (int i = 0; i < Marshal.SizeOf<ProCoreInstanceCreateInfo.__Internal>(); i++)
			{
				*pArr++ = 0;
			}

			// The app version is copied field by field, with Revision going to PatchVersion and
			// Build to Build.
			createInfo.VersionInformation = new ProVersionInformation
			{
				MajorVersion = VersionInfo.AppVersion.Major,
				MinorVersion = VersionInfo.AppVersion.Minor,
				PatchVersion = VersionInfo.AppVersion.Revision,
				Build = VersionInfo.AppVersion.Build
			};
			createInfo.NdiFinderSettings.ShowLocalSources = ndiShowLocalSources;
			createInfo.NdiFinderSettings.Groups = ndiInputGroups;
			createInfo.NdiFinderSettings.ExtraIPs = ndiExtraIPs;
			createInfo.RenderMode = ProCoreRenderMode.GL;
			// The stats level is the one choice here that depends on the caller; render mode is
			// always GL.
			createInfo.RenderStatsLevel = showAdvancedOnScreenStats ? ProCoreRenderStatsLevel.Advanced : ProCoreRenderStatsLevel.Normal;
			// A null handler is replaced with an empty delegate, so the engine is always given a
			// callable message callback.
			_messageCallback = messageHandler ?? delegate { };
			_exceptionHandler = exceptionHandler;
			createInfo.MessageCallback = _messageCallback;
			createInfo.MessageCallbackUserData = IntPtr.Zero;
			// The analytics callback is a static member of another class and is not added to
			// _delegateHandles.
			createInfo.AnalyticCallback = ProAnalyticsInstance.AnalyticsCallback;
			createInfo.AnalyticCallbackUserData = IntPtr.Zero;

			{
				// Each block below follows one pattern: wrap an instance method in the native
				// delegate type, store it in the create info with a zero user-data pointer, and
				// add it to _delegateHandles so it outlives the native reference.
				var triggerTransferCallback = new ProTriggerTransferCallback(TriggerTransferCallback);
				createInfo.TriggerTransferCallback = triggerTransferCallback;
				createInfo.TriggerTransferUserData = IntPtr.Zero;
				_delegateHandles.Add(triggerTransferCallback);
			}

			{
				var operationStateChanged = new ProOperationStateChangedCallback(OperationStateChangedCallback);
				createInfo.OperationStateCallback = operationStateChanged;
				createInfo.OperationStateUserData = IntPtr.Zero;
				_delegateHandles.Add(operationStateChanged);
			}

			{
				var resourceStateCallback = new ProResourceStateChangedCallback(ResourceStateChangedCallback);
				createInfo.ResourceStateCallback = resourceStateCallback;
				createInfo.ResourceStateUserData = IntPtr.Zero;
				_delegateHandles.Add(resourceStateCallback);
			}

			{
				var transportStatusChanged = new ProTransportStatusChangedCallback(TransportStatusChangedCallback);
				createInfo.TransportStatusCallback = transportStatusChanged;
				createInfo.TransportStatusUserData = IntPtr.Zero;
				_delegateHandles.Add(transportStatusChanged);
			}

			{
				var audioInStatusCallback = new ProAudioInputStatusChangedCallback(AudioInStatusChangedCallback);
				createInfo.AudioInputStatusCallback = audioInStatusCallback;
				createInfo.AudioInputStatusUserData = IntPtr.Zero;
				_delegateHandles.Add(audioInStatusCallback);
			}

			{
				var screenCaptureStatusCallback = new ProScreenCaptureStatusChangedCallback(OutputRecordingStatusChangedCallback);
				createInfo.ScreenCaptureStatusCallback = screenCaptureStatusCallback;
				createInfo.ScreenCaptureStatusUserData = IntPtr.Zero;
				_delegateHandles.Add(screenCaptureStatusCallback);
			}

			{
				var closeDisplayButtonCallback = new ProCloseDisplayButtonClickedCallback(CloseDisplayButtonClickedCallback);
				createInfo.CloseDisplayButtonCallback = closeDisplayButtonCallback;
				createInfo.CloseDisplayButtonUserData = IntPtr.Zero;
				_delegateHandles.Add(closeDisplayButtonCallback);
			}

			{
				var communicationCallback = new ProCommunicationCallback(CommunicationCallback);
				createInfo.CommunicationCallback = communicationCallback;
				createInfo.CommunicationUserData = IntPtr.Zero;
				_delegateHandles.Add(communicationCallback);
			}

			{
				var videoInputCallback = new ProVideoInputStatusChangedCallback(VideoInputStatusChangedCallback);
				createInfo.VideoInputCallback = videoInputCallback;
				createInfo.VideoInputUserData = IntPtr.Zero;
				_delegateHandles.Add(videoInputCallback);
			}

			{
				var audioInputCallback = new ProAudioInputActionCallback(AudioInputActionCallback);
				createInfo.AudioInputActionCallback = audioInputCallback;
				createInfo.AudioInputActionUserData = IntPtr.Zero;
				_delegateHandles.Add(audioInputCallback);
			}

			{
				var resiCallback = new ProResiCallback(ResiTransferCallback);
				createInfo.ResiCallback = resiCallback;
				createInfo.ResiCallbackUserData = IntPtr.Zero;
				_delegateHandles.Add(resiCallback);
			}

			{
				var imageRequestCallback = new ProImageRequestCallback(ImageRequestCallback);
				createInfo.ImageRequestCallback = imageRequestCallback;
				createInfo.ImageRequestCallbackUserData = IntPtr.Zero;
				_delegateHandles.Add(imageRequestCallback);
			}

			{
				var stopTimelineCallback = new ProStopTimelineCallback(StopTimelineCallback);
				createInfo.StopTimelineCallback = stopTimelineCallback;
				createInfo.StopTimelineCallbackUserData = IntPtr.Zero;
				_delegateHandles.Add(stopTimelineCallback);
			}

			// The install path is encoded as UTF-8 with a trailing zero byte, as native code
			// expects a terminated string; fixed pins the array only for this block, which is
			// enough because CreateInstance is called inside it.
			fixed (byte* installPathPointer = Encoding.UTF8.GetBytes(installPath + "\0"))
			{
				var address = IntPtr.Zero;

				{
					// The engine writes the new instance pointer into address; a negative result
					// means creation failed and the constructor throws, leaving __Instance unset.
					var resultCode = ProCoreInstanceBase.__Internal.CreateInstance(createInfo.__Instance, (IntPtr)installPathPointer, (IntPtr)(&address));
					if (resultCode < 0)
					{
						throw new ProResultException(resultCode);
					}
				}

				// From here on every base-class call uses this native pointer.
				__Instance = address;
			}

			_createInfo = createInfo;
		}


		/// <summary>
		/// Queues the action without waiting when called off the dispatcher thread, so the native
		/// callback returns at once; on the dispatcher thread it runs inline.
		/// </summary>
		private void InvokeOnDispatcherAsync(System.Action action)
		{
			// optimization to prevent lag by not waiting for a dispatch if we're already on the right thread
			if(_dispatcher.Thread.ManagedThreadId == System.Windows.Threading.Dispatcher.CurrentDispatcher.Thread.ManagedThreadId)
			{
				action();
			}
			else
			{
				_dispatcher.InvokeAsync(action);
			}
		}

		/// <summary>
		/// Unlike the async variant this blocks the calling thread until the action finishes, which
		/// is needed when the result must exist before control goes back to the engine.
		/// </summary>
		private void InvokeOnDispatcher(System.Action action)
		{
			// optimization to prevent lag by not waiting for a dispatch if we're already on the right thread
			if(_dispatcher.Thread.ManagedThreadId == System.Windows.Threading.Dispatcher.CurrentDispatcher.Thread.ManagedThreadId)
			{
				action();
			}
			else
			{
				_dispatcher.Invoke(action);
			}
		}

		/// <summary>
		/// Returns the function's value to the caller either from an inline call or from a blocking
		/// dispatcher Invoke.
		/// </summary>
		private T InvokeOnDispatcher<T>(Func<T> func)
		{
			// optimization to prevent lag by not waiting for a dispatch if we're already on the right thread
			if(_dispatcher.Thread.ManagedThreadId == System.Windows.Threading.Dispatcher.CurrentDispatcher.Thread.ManagedThreadId)
			{
				return func();
			}

			return _dispatcher.Invoke(func);
		}

		/// <summary>
		/// All of ProCore's callbacks run within what looks like a native layer - meaning it doesn't handle or know about the managed exception handling mechanism
		/// Much as we would prefer to avoid exceptions across this boundary, we can wrap each of them with a guard, and send all exceptions to the exception
		/// handler we were provided.
		/// </summary>
		private void CatchException(System.Action body)
		{
			// Every native callback in this class runs its body through here, so no managed
			// exception unwinds into the engine's stack frames.
			try
			{
				body?.Invoke();
			}
			catch (Exception exception)
			{
				_exceptionHandler?.Invoke(exception);
			}
		}

		#region ProCore Callbacks

		private unsafe void OperationStateChangedCallback(IntPtr rawAddress, ProOperationState opState, IntPtr userData)
		{
			CatchException(() =>
			{
				// The address wrapper is built before the handler runs, and the handler sees it
				// even for the Released state.
				var address = new TriggerAddress(rawAddress);
				OperationHandler?.Invoke(address, opState);

				// Released is the final state for a trigger, so the GCHandle that TriggerAction,
				// TriggerCue, UpdateDisplaySettings or TriggerTestPattern allocated for the client
				// object is freed here; freeing it earlier would leave the engine holding a dead
				// handle.
				if (opState == ProOperationState.Released)
				{
					if (address.ClientObject != null)
					{
						// The clientData field is read straight from the native struct to get the
						// exact IntPtr that GCHandle.ToIntPtr produced.
						ProTriggerAddress.__Internal* arg = (ProTriggerAddress.__Internal*)rawAddress.ToPointer();
						GCHandle.FromIntPtr(arg->clientData).Free();
					}
				}
			});
		}

		private unsafe void ResourceStateChangedCallback(IntPtr rawAddress, ProResourceState resourceState, IntPtr rawUpdateInfo, IntPtr userData)
		{
			CatchException(() =>
			{
				// The handler is called on the engine's thread, not the dispatcher.
				var address = new ResourceAddress(rawAddress);
				ResourceUpdateInfo? updateInfo = null;
				// Update details are parsed only for the Updated state with a non-null pointer;
				// every other state passes null.
				if (rawUpdateInfo != IntPtr.Zero && resourceState == ProResourceState.Updated)
				{
					updateInfo = ResourceUpdateInfo.FromNative((ProResourceUpdateInfo.__Internal*)rawUpdateInfo.ToPointer());
				}

				ResourceHandler?.Invoke(address, resourceState, updateInfo);
			});
		}

		private unsafe void TransportStatusChangedCallback(IntPtr rawResourceAddress, IntPtr rawTransportStatus, IntPtr userData)
		{
			CatchException(() =>
			{
				// The native struct is copied by value now, so the queued work reads the copy and
				// never dereferences rawTransportStatus after this callback has returned.
				var copyForDispatch = *(ProTransportStatus.__Internal*)rawTransportStatus.ToPointer();
				// The address is also wrapped before queueing, for the same reason.
				var resourceAddress = new ResourceAddress(rawResourceAddress);
				InvokeOnDispatcherAsync(() =>
				{
					// The wrapper owns a fresh copy of the managed copy, so disposing it does not
					// free any memory that belongs to the engine.
					using var transportStatus = ProTransportStatus.__CreateInstance(copyForDispatch, false);
					TransportStatusChanged?.Invoke(resourceAddress, transportStatus);
				});
			});
		}

		private unsafe void AudioInStatusChangedCallback(IntPtr rawInputStatus, IntPtr userData)
		{
			CatchException(() =>
			{
				// Same copy-then-dispatch pattern as TransportStatusChangedCallback.
				var copyForDispatch = *(ProAudioInputStatus.__Internal*)rawInputStatus.ToPointer();
				InvokeOnDispatcherAsync(() =>
				{
					using var audioInputStatus = ProAudioInputStatus.__CreateInstance(copyForDispatch, false);
					AudioInputStatusChanged?.Invoke(audioInputStatus);
				});
			});
		}

		private unsafe void OutputRecordingStatusChangedCallback(IntPtr rawStatus, IntPtr userData)
		{
			CatchException(() =>
			{
				// Same copy-then-dispatch pattern; the status wrapper is disposed once the handler
				// returns.
				var copyForDispatch = *(ProScreenCaptureStatus.__Internal*)rawStatus.ToPointer();
				InvokeOnDispatcherAsync(() =>
				{
					using var status = ProScreenCaptureStatus.__CreateInstance(copyForDispatch, false);
					ScreenCaptureStatusChanged?.Invoke(status);
				});
			});
		}

		private unsafe void ResiTransferCallback(IntPtr rawTransfer, IntPtr userData)
		{
			CatchException(() =>
			{
				// FromNative converts the transfer while the native pointer is still valid; only
				// the managed result is captured by the queued handler.
				var transfer = ProPresenterCore.ProCore.Interop.Resi.Transfer.FromNative((ProResiTransfer.__Internal*)rawTransfer.ToPointer());
				InvokeOnDispatcherAsync(()=> ResiTransferHandler?.Invoke(transfer));
			});
		}

		private unsafe void ImageRequestCallback(IntPtr rawTransfer, IntPtr userData)
		{
			CatchException(() =>
			{
				// The handler runs synchronously on the engine's thread, and Apply writes its
				// answer into the native transfer before the callback returns.
				var transfer = new ImageRequestTransfer((ProImageRequestTransfer.__Internal*)rawTransfer.ToPointer());
				ImageRequestTransferHandler?.Invoke(transfer);
				transfer.Apply();
			});
		}

		private void StopTimelineCallback(ProContentDestination destination, IntPtr userData)
		{
			CatchException(() =>
			{
				// Only the enum value is captured, so no native memory is touched after queueing.
				InvokeOnDispatcherAsync(()=> StopTimelineHandler?.Invoke(destination));
			});
		}

		private void CloseDisplayButtonClickedCallback(ProScreenType screenType, IntPtr userData)
		{
			CatchException(() =>
			{
				InvokeOnDispatcherAsync(() =>
				{
					CloseDisplayButtonClicked?.Invoke(screenType);
				});
			});
		}

		private unsafe void CommunicationCallback(IntPtr communicationData, uint size, IntPtr communicationUserData)
		{
			CatchException(() =>
			{
				// A null data pointer is ignored and no handler runs.
				if (communicationData != IntPtr.Zero)
				{
					// The protobuf message is parsed here, while the native buffer of size bytes
					// is still valid; only the parsed message goes to the dispatcher.
					var unmanagedMemoryStream = new UnmanagedMemoryStream((byte*)communicationData.ToPointer(), size);

					var communicationType = new CommunicationType();
					communicationType.MergeFrom(unmanagedMemoryStream);

					InvokeOnDispatcherAsync(() =>
					{
						SendCommunication?.Invoke(communicationType);
					});
				}
			});
		}

		private unsafe void VideoInputStatusChangedCallback(IntPtr rawInputStatus, IntPtr userData)
		{
			CatchException(() =>
			{
				var copyForDispatch = *(ProVideoInputStatus.__Internal*)rawInputStatus.ToPointer();
				InvokeOnDispatcherAsync(() =>
				{
					using var videoInputStatus = ProVideoInputStatus.__CreateInstance(copyForDispatch, false);
					VideoInputStatusChanged?.Invoke(videoInputStatus);
				});
			});
		}

		private unsafe void AudioInputActionCallback(IntPtr audioInputData, uint size, IntPtr userData)
		{
			CatchException(() =>
			{
				// Same pattern as CommunicationCallback: a null pointer is skipped, otherwise the
				// payload is parsed before queueing.
				if (audioInputData != IntPtr.Zero)
				{
					var unmanagedMemoryStream = new UnmanagedMemoryStream((byte*)audioInputData.ToPointer(), size);

					var audioInputAction = new AudioInputType();
					audioInputAction.MergeFrom(unmanagedMemoryStream);

					InvokeOnDispatcherAsync(()=> UpdateAudioInput?.Invoke(audioInputAction));
				}
			});
		}
		#endregion ProCore Callbacks

		private unsafe void TriggerTransferCallback(IntPtr rawAddress, IntPtr rawRequest, IntPtr userData)
		{
			CatchException(() =>
			{
				// Like ImageRequestCallback, the handler runs synchronously on the dispatcher, and
				// Apply then writes its answer back while the native transfer is still valid. A
				// transfer type without a managed class is not handed on.
				var address = new TriggerAddress(rawAddress);
				// FromNative may return null; in that case neither the handler nor Apply runs.
				var transfer = TriggerTransfer.FromNative((ProTriggerTransfer.__Internal*)rawRequest.ToPointer());
				if (transfer != null)
				{
					// A blocking Invoke is used because Apply must see whatever the handler wrote
					// to the transfer.
					InvokeOnDispatcher(() => TriggerTransferHandler?.Invoke(address, transfer));
					transfer.Apply();
				}
			});
		}

		private void RetainCallbacks(params Delegate[] callbacks)
		{
			// Any delegate you add to the native layer needs to remain permanently present and accounted for for the entire life of its parent,
			// and we spin up delegates one at a time for every subscription.
			// Delegates can be retained and released from several threads, so access to the hash is locked.
			
			lock (_delegateHandles)
			{
				_delegateHandles.AddRange(callbacks, retainDeadEntries: true);
			}
		}

		/// <summary>
		/// Removes the given delegates under the same lock used by RetainCallbacks.
		/// </summary>
		private void ReleaseCallbacks(params Delegate[] callbacks)
		{
			lock (_delegateHandles)
			{
				_delegateHandles.RemoveRange(callbacks);
			}
		}

		/// <summary>
		/// Keeps the delegates referenced only for the length of one synchronous call, so it fits
		/// native functions that invoke the callback before they return; the enumerate and snapshot
		/// methods rely on this to collect their results in captured locals.
		/// </summary>
		private T InvokeWithCallbacks<T>(Func<T> call, params Delegate[] callbacks)
		{
			RetainCallbacks(callbacks);
			var result = call();
			ReleaseCallbacks(callbacks);
			return result;
		}

		/// <summary>
		/// Migrate the old file path to the new file path based on the type of file migration to perform.
		/// </summary>
		/// <param name="oldFilePath">Current path of the document</param>
		/// <param name="newFilePath">Path to migrate the document to</param>
		/// <param name="migrationType">Type of migration to perform</param>
		/// <returns>0 for Success.</returns>
		[Obsolete("Use the overload that takes a string directly.", error: true)]
		public new ProResult MigrateDocument(nint oldFilePath, nint newFilePath, ProMigrationType migrationType)
		{
			// Raw-pointer overloads like this one are marked obsolete as errors, so callers
			// compile against the typed overload; the body only throws.
			throw new NotImplementedException();
		}

		public new unsafe ProResult MigrateDocument(string oldFilePath, string newFilePath, ProMigrationType migrationType)
		{
			// Both paths are converted to terminated UTF-8 and pinned together; for example "C:\a"
			// becomes five bytes ending in 0.
			fixed (byte* oldFilePathPointer = Encoding.UTF8.GetBytes(oldFilePath + "\0"))
			fixed (byte* newFilePathPointer = Encoding.UTF8.GetBytes(newFilePath + "\0"))
			{
				return base.MigrateDocument((IntPtr)oldFilePathPointer, (IntPtr)newFilePathPointer, migrationType);
			}
		}

		public unsafe ProResult UpdateDisplaySettings(TriggerHandle handle, ProPresenterWorkspace workspace, object clientObject)
		{
			// The workspace protobuf is serialized and pinned for the native call, which receives
			// its byte length explicitly.
			var serialized = workspace.ToByteArray();
			fixed (byte* workspacePointer = serialized)
			{
				// A non-null client object is wrapped in a GCHandle whose pointer goes to the
				// engine; OperationStateChangedCallback frees it when the operation reports
				// Released.
				return TriggerWorkspace(handle.RawValue, (IntPtr)workspacePointer, serialized.Length, clientObject == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(clientObject)));
			}
		}

		/// <summary>
		/// Update the audio settings.
		/// </summary>
		/// <param name="serializedWorkspace">A protocol buffer object of digital audio setups.</param>
		/// <param name="serializedWorkspaceSize">Size of the setup.</param>
		/// <returns>Whether operation was successful or not.</returns>
		[Obsolete("Use the overload that takes a proto AudioSettings directly.", error: true)]
		public new ProResult UpdateAudioSettings(IntPtr serializedWorkspace, int serializedWorkspaceSize)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Update the audio settings.
		/// </summary>
		public unsafe ProResult UpdateAudioSettings(DigitalAudio.Types.Setup settings)
		{
			// The setup message is serialized to bytes and pinned only for the native call.
			var serialized = settings.ToByteArray();
			fixed (byte* setupPointer = serialized)
			{
				return base.UpdateAudioSettings((IntPtr) setupPointer, serialized.Length);
			}
		}

		/// <summary>
		/// Update the audio inputs.  
		/// </summary>
		[Obsolete("Use the overload that takes a proto AudioInputSettings directly.", error: true)]
		public new ProResult UpdateAudioInputs(IntPtr serializedInputsDocument, int serializedSize)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Update the audio inputs.
		/// </summary>
		/// <param name="settings">The settings to update</param>
		public unsafe ProResult UpdateAudioInputs(AudioInputSettings settings)
		{
			// Serialized and pinned in the same way as UpdateAudioSettings.
			var serialized = settings.ToByteArray();
			fixed (byte* inputPointer = serialized)
			{
				return base.UpdateAudioInputs((IntPtr) inputPointer, serialized.Length);
			}
		}


		/// <summary>
		/// Update the video inputs.  
		/// </summary>
		[Obsolete("Use the overload that takes a proto VideoInputSettings directly.", error: true)]
		public new ProResult UpdateVideoInputs(IntPtr serializedInputsDocument, int serializedSize)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Update the video inputs.
		/// </summary>
		/// <param name="settings">The settings to update</param>
		public unsafe ProResult UpdateVideoInputs(VideoInputSettings settings)
		{
			// Serialized and pinned in the same way as UpdateAudioInputs.
			var serialized = settings.ToByteArray();
			fixed (byte* inputPointer = serialized)
			{
				return base.UpdateVideoInputs((IntPtr) inputPointer, serialized.Length);
			}
		}
		
		public void UpdateNDIFinderSettings(bool ndiShowSources, string ndiReceiveGroups, string ndiAdditionalSearchIPs)
		{
			// Builds the native settings object from the three values and hands it to the base
			// overload, matching the fields the constructor sets at startup.
			var settings = new ProNDIFinderSettings
			{
				ShowLocalSources = ndiShowSources,
				Groups = ndiReceiveGroups,
				ExtraIPs = ndiAdditionalSearchIPs
			};
			UpdateNDIFinderSettings(settings);
		}

		/// <summary>
		/// Update an output to show an identification overlay.
		/// </summary>
		/// <param name="deviceID">ID of the output</param>
		/// <returns>Whether the operation was successful or not.</returns>
		public new unsafe ProResult ShowIdentificationOverlay(string deviceID)
		{
			// The device ID goes to native code as a terminated UTF-8 string pinned for the call.
			fixed (byte* deviceIDPointer = Encoding.UTF8.GetBytes(deviceID + "\0"))
			{
				return base.ShowIdentificationOverlay((IntPtr)deviceIDPointer);
			}
		}

		/// <summary>
		/// Update an output to show an identification overlay.
		/// </summary>
		/// <param name="displayID">Display ID of the output</param>
		/// <returns>Whether the operation was successful or not.</returns>
		[Obsolete("Use the overload that takes a string.", error: true)]
		public new ProResult ShowIdentificationOverlay(nint displayID)
		{
			throw new NotImplementedException();
		}
		
		/// <summary>
		/// Add device changed callback.
		/// </summary>
		/// <param name="deviceType">Device</param>
		/// <param name="action">Action to fire when the device changes</param>
		/// <returns>0 if successful.</returns>
		public ProResult AddDeviceChangedCallback(ProDeviceType deviceType, System.Action action)
		{
			// Only one callback per device type is allowed; a second request returns Duplicate and
			// leaves the first one in place.
			if (_deviceCallbacks.ContainsKey(deviceType))
			{
				return ProResult.Duplicate;
			}

			// The wrapper ignores the native user-data pointer and just runs the action; storing
			// it in the dictionary keeps it alive while registered.
			_deviceCallbacks.Add(deviceType, userData =>
			{
				action();
			});

			// The stored instance is passed, not a new one, so RemoveDeviceChangedCallback can
			// later hand the engine the same delegate.
			return base.AddDeviceChangedCallback(deviceType, IntPtr.Zero, _deviceCallbacks[deviceType]);
		}

		[Obsolete("Use the overload that takes an Action", error: true)]
		public new ProResult AddDeviceChangedCallback(ProDeviceType deviceType, IntPtr userData, ProDeviceChangedCallback callback)
		{
			throw new NotImplementedException();
		}

		public ProResult RemoveDeviceChangedCallback(ProDeviceType deviceType)
		{
			// Removing a type that was never added counts as success and makes no native call.
			if (!_deviceCallbacks.ContainsKey(deviceType))
			{
				return ProResult.Success;
			}

			var result = RemoveDeviceChangedCallback(deviceType, IntPtr.Zero, _deviceCallbacks[deviceType]);
			// The entry is dropped whatever the native result was, so a later Add for this type is
			// allowed again.
			_deviceCallbacks.Remove(deviceType);

			return result;
		}

		/// <summary>
		/// Enumerate the devices. Use the callback to intercept the return value.
		/// </summary>
		/// <param name="deviceAction">Action to use on each device</param>
		/// <returns>0 for success.</returns>
		public ProResult EnumerateVideoOutputs(Action<ProVideoOutputDevice> deviceAction)
		{
			// The device wrapper does not own the native memory and is disposed right after the
			// action runs, so the action must copy out anything it needs to keep.
			ProEnumerateDevicesCallback callback =
				(nativePtr, userData) =>
				{
					using var device = ProVideoOutputDevice.__CreateInstance(nativePtr, false);
					deviceAction(device);
				};

			// The callback is retained only while EnumerateDevices runs, which means the engine
			// calls it once per device before returning.
			return InvokeWithCallbacks(() => base.EnumerateDevices(ProDeviceType.VideoOutput, IntPtr.Zero, callback), callback);
		}

		/// <summary>
		/// Enumerate the devices. Use the callback to intercept the return value.
		/// </summary>
		/// <param name="deviceAction">Action to use on each device</param>
		/// <returns>0 for success.</returns>
		public ProResult EnumerateVideoInputs(Action<ProVideoInputDevice> deviceAction)
		{
			ProEnumerateDevicesCallback callback =
				(nativePtr, userData) =>
				{
					// Same pattern as EnumerateVideoOutputs, for input devices.
					using var device = ProVideoInputDevice.__CreateInstance(nativePtr, false);
					deviceAction(device);
				};

			return InvokeWithCallbacks(() => base.EnumerateDevices(ProDeviceType.VideoInput, IntPtr.Zero, callback), callback);
		}

		/// <summary>
		/// Enumerate the devices.
		/// </summary>
		/// <param name="deviceAction">Action to use on each device</param>
		/// <returns>0 for success.</returns>
		public ProResult EnumerateAudioOutputs(Action<ProAudioDevice> deviceAction)
		{
			ProEnumerateDevicesCallback callback =
				(nativePtr, userData) =>
				{
					// Same pattern, reading each device as a ProAudioDevice.
					using var device = ProAudioDevice.__CreateInstance(nativePtr, false);
					deviceAction(device);
				};

			return InvokeWithCallbacks(() => base.EnumerateDevices(ProDeviceType.AudioOutput, IntPtr.Zero, callback), callback);
		}

		/// <summary>
		/// Enumerate the devices.
		/// </summary>
		/// <param name="deviceAction">Action to use on each device</param>
		/// <returns>0 for success.</returns>
		public ProResult EnumerateAudioInputs(Action<ProAudioDevice> deviceAction)
		{
			ProEnumerateDevicesCallback callback =
				(nativePtr, userData) =>
				{
					// Same as EnumerateAudioOutputs except for the device type passed below.
					using var device = ProAudioDevice.__CreateInstance(nativePtr, false);
					deviceAction(device);
				};

			return InvokeWithCallbacks(() => base.EnumerateDevices(ProDeviceType.AudioInput, IntPtr.Zero, callback), callback);
		}

		[Obsolete("Use the type specific overloads instead.", error: true)]
		public new ProResult EnumerateDevices(ProDeviceType deviceType, nint userData, ProEnumerateDevicesCallback callback)
		{
			throw new NotImplementedException();
		}

		public ProResult EnumerateAvailableNDIModes(Action<ProVideoMode> modeAction)
		{
			ProEnumerateNDIModesCallback callback =
				(nativePtr,userData) =>
				{
					// The mode wrapper is disposed after the action, as with the device
					// enumerations.
					using var mode = ProVideoMode.__CreateInstance(nativePtr, false);
					modeAction(mode);
				};

			return InvokeWithCallbacks(() => base.EnumerateAvailableNDIModes(IntPtr.Zero, callback), callback);
		}

		[Obsolete("Use the version that takes an Action instead.", error: true)]
		public new ProResult EnumerateAvailableNDIModes(nint userData, ProEnumerateNDIModesCallback callback)
		{
			throw new NotImplementedException();
		}

		[Obsolete("Use the version that takes a protobuf callback instead")]
		public new ProResult EnumerateAvailableEffects(nint userData, ProEnumerateEffectsCallback callback)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Enumerate available effects.
		/// </summary>
		/// <returns>The status.</returns>
		/// <param name="effectAction">Completion.</param>
		[SuppressMessage("ReSharper", "AccessToModifiedClosure")]
		public unsafe ProResult EnumerateAvailableEffects(Action<Effect> effectAction)
		{
			// Each effect arrives as a serialized protobuf of effectDataSize bytes; it is parsed
			// into a new managed message before the action sees it, so the action may keep it.
			ProEnumerateEffectsCallback callback =
				(effectDataPointer, effectDataSize, userData) =>
				{
					var effect = new Effect();
					var stream = new UnmanagedMemoryStream((byte*)effectDataPointer.ToPointer(), effectDataSize);
					effect.MergeFrom(stream);
					effectAction(effect);
				};

			return InvokeWithCallbacks(() => base.EnumerateAvailableEffects(IntPtr.Zero, callback), callback);
		}

		[Obsolete("Use the version that takes a protobuf callback instead")]
		public new ProResult EnumerateAvailableTransitions(nint userData, ProEnumerateTransitionsCallback callback)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Enumerate available transitions.
		/// </summary>
		/// <returns>The status.</returns>
		/// <param name="transitionAction">Completion.</param>
		[SuppressMessage("ReSharper", "AccessToModifiedClosure")]
		public unsafe ProResult EnumerateAvailableTransitions(Action<Transition> transitionAction)
		{
			// Same parse-per-item pattern as EnumerateAvailableEffects.
			ProEnumerateTransitionsCallback callback =
				(transitionDataPointer, transitionDataSize, userData) =>
				{
					var transition = new Transition();
					var stream = new UnmanagedMemoryStream((byte*)transitionDataPointer.ToPointer(), transitionDataSize);
					transition.MergeFrom(stream);
					transitionAction(transition);
				};

			return InvokeWithCallbacks(()=> base.EnumerateAvailableTransitions(IntPtr.Zero, callback), callback);
		}

		[Obsolete("Use the version that takes protobuf data instead")]
		public new ProResult GenerateTransitionImages(nint transitionData, int packetSize, ProClientImageTransfer srcImageA, ProClientImageTransfer srcImageB, int width, int height, int frameCount, nint userData, ProTransitionImagesCallback callback)
		{
			throw new NotImplementedException();
		}
		
		/// <summary>
		/// Enumerate the clock sources.  Used for managing Timers.
		/// </summary>
		/// <param name="clockSourceAction">The action to take</param>
		/// <returns>The status.</returns>
		public unsafe ProResult EnumerateClockSources(Action<ProClockSource> clockSourceAction)
		{
			// Each clock source is parsed from its own native buffer, so the managed objects
			// outlive the call.
			ProEnumerateClockSourcesCallback callback =
				(clockSourceDataPointer, clockSourceDataSize, userData) =>
				{
					var clockSource = new ProClockSource();
					var stream = new UnmanagedMemoryStream((byte*)clockSourceDataPointer.ToPointer(), clockSourceDataSize);
					clockSource.MergeFrom(stream);
					clockSourceAction(clockSource);
				};

			return InvokeWithCallbacks(() => EnumerateClockSources(IntPtr.Zero, callback), callback);
		}

		public ProResult AddClockSourceChangedCallback(System.Action action)
		{
			// The clock-source delegate stays retained with no matching release, because the
			// engine keeps calling it after this method returns.
			var callback = new ProClockSourceChangedCallback(userData => action());
			RetainCallbacks(callback);
			return AddClockSourceChangedCallback(IntPtr.Zero, callback);
		}

		public unsafe ProResult SetClockSource(ProClockSource clockSource)
		{
			// Serialized and pinned for the call, like the other protobuf setters.
			var serialized = clockSource.ToByteArray();
			fixed (byte* bufferPointer = serialized)
			{
				return SetClockSource((IntPtr) bufferPointer, serialized.Length);
			}
		}


		public unsafe MediaMetadataRequestResponse GetMediaMetadata(string filename, int width, int height,
			double insetLeft, double insetTop, double insetRight, double insetBottom,
			TimeSlice time, bool flipVertically, bool flipHorizontally,
			Media.Types.DrawingProperties.Types.NativeRotationType nativeRotation,
			IEnumerable<Effect>? effects, bool isImport,
			out BitmapSource? thumbnail)
		{
			// The request carries the time as float seconds, so a TimeSlice of 2.5 seconds is sent
			// as 2.5.
			var requestInfo = new MediaMetadataRequestInfo
			{
				FilePath = filename,
				Width = (uint) width,
				Height = (uint) height,
				Time = (float) time.TotalSeconds,
				FlippedVertically = flipVertically,
				FlippedHorizontally = flipHorizontally,
				NativeRotation = nativeRotation
			};

			// A null effects list leaves the request's effect list empty.
			if (effects != null)
			{
				requestInfo.Effects.AddRange(effects);
			}

			requestInfo.CropInsets = new EdgeInsets
			{
				Left = insetLeft,
				Top = insetTop,
				Right = insetRight,
				Bottom = insetBottom
			};

			// Both results are written only inside the callback; if the engine never invokes it
			// they stay null.
			MediaMetadataRequestResponse? response = null;
			BitmapSource? resultBitmap = null;

			ProMediaMetadataRequestCallback callback =
				(rawResponse, responseSize, rawBitmap, userData) =>
				{
					var stream = new UnmanagedMemoryStream(
						(byte*) rawResponse.ToPointer(), responseSize);
					// The response is parsed from native memory during the callback, while that
					// buffer is valid.
					response = MediaMetadataRequestResponse.Parser.ParseFrom(stream);

					//Only generate and store a bitmap if the bitmap size is valid
					var bitmapInfo = response.GeneratedBitmapInfo;
					// The bitmap is built only when both reported dimensions are positive; a zero
					// width or height leaves resultBitmap null and thumbnail null.
					if (bitmapInfo?.Width > 0 && bitmapInfo?.Height > 0)
					{
						var width = (int) bitmapInfo.Width;
						var height = (int) bitmapInfo.Height;
						// Bgra32 uses four bytes per pixel, so a 320 by 180 image has a 1280-byte
						// stride and a 230400-byte buffer read from rawBitmap.
						var stride = width * 4;
						var bufferSize = stride * height;
						resultBitmap = BitmapSource.Create(width, height,
							PreviewBitmapDPI, PreviewBitmapDPI,
							PreviewBitmapPixelFormat, null,
							rawBitmap, bufferSize, stride);
					}
				};

			var requestBuffer = requestInfo.ToByteArray();

			fixed (byte* requestBufferPointer = requestBuffer)
			{
				var requestPointer = (IntPtr) requestBufferPointer;
				// The request bytes stay pinned for the whole call, and the callback is retained
				// only for its duration.
				InvokeWithCallbacks(() => GetMediaMetadata(requestPointer, requestBuffer.Length,
						isImport, IntPtr.Zero, callback),
					callback);
			}

			thumbnail = resultBitmap;
			// Freezing makes the bitmap read-only so it can be used from threads other than the
			// one that created it.
			thumbnail?.Freeze();
			return response!;
		}


		public BitmapSource? GetCIMediaSnapshot(int width, int height, double cropTop, double cropLeft, double cropRight,
			double cropBottom)
		{
			// The crop values are passed through in the same top, left, right, bottom order that
			// GetSnapshot takes.
			return GetSnapshot(ProRenderViewType.Inspector, width, height, cropTop, cropLeft, cropRight, cropBottom);
		}

		public BitmapSource? GetVideoInputPreviewSnapshot(int width, int height)
		{
			// No cropping is applied to the video input preview.
			return GetSnapshot(ProRenderViewType.VideoInputPreferenceTab, width, height, 0, 0, 0, 0);
		}


		private BitmapSource? GetSnapshot(ProRenderViewType viewType, int width, int height, double cropTop, double cropLeft, double cropRight,
			double cropBottom)
		{
			BitmapSource? resultBitmap = null;

			ProMediaSnapshotRequestCallback callback =
				(rawBitmap, rawWidth, rawHeight, userData) =>
				{
					// As in GetMediaMetadata, a zero or negative size from the engine produces no
					// bitmap, and the method returns null.
					if (rawWidth > 0 && rawHeight > 0)
					{
						var stride = rawWidth * 4;
						var bufferSize = stride * rawHeight;
						resultBitmap = BitmapSource.Create(rawWidth, rawHeight,
							PreviewBitmapDPI, PreviewBitmapDPI,
							PreviewBitmapPixelFormat, null,
							rawBitmap, bufferSize, stride);
					}
				};

			// The crop is narrowed to float for the native insets struct, which is disposed once
			// the snapshot call returns.
			using (var nativeInsets = new ProInsets {Left = (float) cropLeft, Right = (float) cropRight, Top = (float) cropTop, Bottom = (float) cropBottom})
			{
				InvokeWithCallbacks(() => GetPreviewSnapshot(viewType, width, height, nativeInsets, IntPtr.Zero, callback), callback);
			}

			resultBitmap?.Freeze();

			return resultBitmap;
		}

		private static byte[] CreateBitmapBuffer(BitmapSource bitmap)
		{
			// Four bytes per pixel, rows packed with no padding: a 2 by 3 bitmap gives a 24-byte
			// array with an 8-byte stride.
			var bufferLength = bitmap.PixelWidth * bitmap.PixelHeight * 4;
			var pixels = new byte[bufferLength];
			bitmap.CopyPixels(pixels, stride: bitmap.PixelWidth * 4, offset: 0);
			return pixels;
		}

		public unsafe BitmapSource[]? GenerateTransitionImages(byte[] transitionBuffer, TransitionGraphics graphics, int width, int height, int frameCount)
		{
			BitmapSource[]? resultBitmaps = null;

			ProTransitionImagesCallback callback =
				(resultPtr, imageBufferSize, userData) =>
				{
					// The engine returns all frames in one contiguous buffer; the result array is
					// allocated only when the callback runs, so the method returns null if it
					// never does.
					resultBitmaps = new BitmapSource[frameCount];
					var bufferLength = width * height * 4;
					for (var i = 0; i < frameCount; i++)
					{
						// Frame i starts at i times one frame's size: for 100 by 50 frames each
						// frame is 20000 bytes, so frame 2 is read from offset 40000.
						var bitmap = BitmapSource.Create(width, height, PreviewBitmapDPI, PreviewBitmapDPI, PreviewBitmapPixelFormat, null, resultPtr + (i * bufferLength), bufferLength, width * 4);
						bitmap.Freeze();
						resultBitmaps[i] = bitmap;
					}
				};

			fixed (byte* transitionBufferPointer = transitionBuffer)
			{
				var transitionDataPtr = (nint) transitionBufferPointer;
				// The two source images come from the graphics object, and the transition bytes
				// stay pinned for the whole call.
				InvokeWithCallbacks(() => base.GenerateTransitionImages(transitionDataPtr, transitionBuffer.Length, graphics.aImgTranser, graphics.bImgTranser, width, height, frameCount, IntPtr.Zero, callback), callback);
			}

			return resultBitmaps;
		}

		#region Trigger
		public new TriggerHandle AcquireTriggerHandle()
		{
			// Wraps the native handle value in the typed TriggerHandle that the trigger methods
			// below take.
			return new TriggerHandle(base.AcquireTriggerHandle());
		}

		public unsafe ProResult TriggerAction(TriggerHandle handle, Action action, TriggerOptions? triggerOptions, object? clientObject, int clientID = 0)
		{
			// The action is serialized and pinned; trigger options are optional.
			var actionBuffer = action.ToByteArray();
			fixed (byte* actionBufferPointer = actionBuffer)
			{
				if (triggerOptions != null)
				{
					// With options, both buffers are pinned in nested fixed blocks so both
					// pointers stay valid during the native call.
					var triggerOptionsBuffer = triggerOptions.ToByteArray();

					fixed (byte* triggerOptionsPointer = triggerOptionsBuffer)
					{
						// Each branch allocates a GCHandle for a non-null client object, freed in
						// OperationStateChangedCallback on Released.
						return TriggerPrerollAction(handle.RawValue, clientID, (IntPtr) actionBufferPointer,
							actionBuffer.Length, (IntPtr) triggerOptionsPointer,
							triggerOptionsBuffer.Length, clientObject == null
								? IntPtr.Zero
								: GCHandle.ToIntPtr(GCHandle.Alloc(clientObject)));
					}
				}

				// Without options, a null pointer and zero length are sent instead.
				return TriggerPrerollAction(handle.RawValue, clientID, (IntPtr) actionBufferPointer, actionBuffer.Length,
						IntPtr.Zero, 0,
						clientObject == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(clientObject)));
			}
		}

		public ProResult TriggerCue(TriggerHandle handle, Cue cue, object? clientObject)
		{
			// Convenience overload that passes no trigger options and client ID 0.
			return TriggerCue(handle, cue, null, clientObject);
		}

		public unsafe ProResult TriggerCue(TriggerHandle handle, Cue cue, TriggerOptions? triggerOptions, object? clientObject, int clientID = 0)
		{
			// Same structure as TriggerAction: pinned cue bytes, optional pinned options, and a
			// GCHandle for the client object.
			var cueBuffer = cue.ToByteArray();
			fixed (byte* cueBufferPointer = cueBuffer)
			{
				if(triggerOptions != null)
				{
					var triggerOptionsBuffer = triggerOptions.ToByteArray();
					fixed (byte* triggerOptionsPointer = triggerOptionsBuffer)
					{
						return TriggerPrerollCue(handle.RawValue, clientID, (IntPtr)cueBufferPointer, cueBuffer.Length, (IntPtr)triggerOptionsPointer, triggerOptionsBuffer.Length,
							clientObject == null
							? IntPtr.Zero
							: GCHandle.ToIntPtr(GCHandle.Alloc(clientObject)));
					}
				}

				return TriggerPrerollCue(handle.RawValue, clientID, (IntPtr)cueBufferPointer, cueBuffer.Length, IntPtr.Zero, 0,
						   clientObject == null
						   ? IntPtr.Zero
						   : GCHandle.ToIntPtr(GCHandle.Alloc(clientObject)));
			}
		}

		public ProResult TriggerActivate(TriggerHandle handle)
		{
			// Activates by trigger handle; the other overload activates by client ID at a given
			// time.
			return TriggerActivateWithHandle(handle.RawValue);
		}

		public ProResult TriggerActivate(int clientID, double triggerTime)
		{
			return TriggerActivateWithId(clientID, triggerTime);
		}
		#endregion Trigger

		#region Screen Capture

		public unsafe ProResult GetAvailableCodecs(Action<ProScreenCaptureCodec[]>? callback)
		{
			// The native side passes a typed array pointer and a count; each element is copied
			// into a managed list so the array can be passed on after native memory goes away.
			ProScreenCaptureCodecCallback codecsCallback = (nativePtr, count, userData) =>
			{
				var result = new List<ProScreenCaptureCodec>();
				// A null array pointer gives the callback an empty array rather than skipping it.
				if(nativePtr != null)
				{
					for (int i = 0; i < count; i++)
					{
						// An item that fails to copy is logged and skipped, so the rest of the
						// list is still delivered.
						try
						{
							result.Add(nativePtr[i]);
						}
						catch (Exception e)
						{
							Log.Error($"Could not add codec: {e}");
						}
					}
				}
				callback?.Invoke(result.ToArray());
			};

			// The native function takes the callback before the user-data pointer, unlike the
			// other enumerate calls.
			return InvokeWithCallbacks(() => EnumerateAvailableCodecs(codecsCallback, IntPtr.Zero), codecsCallback);
		}

		/// <summary>
		/// Start a screen capture.
		/// </summary>
		/// <param name="protoStream">Recording info.</param>
		/// <param name="errorCode">Error code, non-zero if failed.</param>
		/// <returns>Result status information.</returns>
		public unsafe ProResult StartScreenCapture(RecordRequest protoStream, out int errorCode)
		{
			// Set to 0 before the call; the native side may overwrite it through the ref argument.
			errorCode = 0;

			byte[] byteArray = protoStream.ToByteArray();
			fixed (byte* bufferPointer = byteArray)
			{
				return StartScreenCapture((IntPtr)bufferPointer, byteArray.Length, ref errorCode);
			}
		}

		public ProResult StopScreenCapture(Guid streamID)
		{
			// Guid.ToByteArray yields .NET's 16-byte layout, with the first three fields
			// little-endian, and that is what the engine receives.
			var uuid = new ProUUID
			{
				Bytes = streamID.ToByteArray()
			};

			return StopScreenCapture(uuid);
		}

		public ProResult StopLocalScreenCapture(Guid streamID)
		{
			// Built the same way as in StopScreenCapture, for the local capture call.
			var uuid = new ProUUID
			{
				Bytes = streamID.ToByteArray()
			};

			return StopLocalScreenCapture(uuid);
		}
		#endregion Screen Capture

		#region RESI
		/// <summary>
		/// Sets the resi process location.
		/// </summary>
		/// <returns>The status.</returns>
		public unsafe ProResult ResiSetProcessLocation(string processLocation)
		{
			// The path is sent as terminated UTF-8 pinned for the call.
			fixed (byte* processLocationStrPtr = Encoding.UTF8.GetBytes(processLocation + "\0"))
			{
				return ResiSetProcessLocation((IntPtr) processLocationStrPtr);
			}
		}
		
		/// <summary>
		/// Sets the resi access token.
		/// </summary>
		/// <returns>The status.</returns>
		public unsafe ProResult ResiSetAccessToken(string accessToken)
		{
			// Same string conversion as ResiSetProcessLocation.
			fixed (byte* accessTokenStrPtr = Encoding.UTF8.GetBytes(accessToken + "\0"))
			{
				return ResiSetAccessToken((IntPtr) accessTokenStrPtr);
			}
		}

		public ProResult RefreshDestinationGroups()
		{
			return ResiRefreshDestinationGroups();
		}

		public unsafe ProResult ResiEnumerateDestinationGroups(Action<DestinationGroup> callback)
		{			
			ProEnumerateResiDestinationGroups destinationGroupsCallback =
				(nativePtr, userData) =>
				{					
					// Each native group is wrapped as it arrives and handed to the callback during
					// the enumeration call.
					var group = new DestinationGroup((ProResiDestinationGroup.__Internal*)nativePtr.ToPointer());
					callback(group);
				};

			return InvokeWithCallbacks(() => ResiEnumerateDestinationGroups(IntPtr.Zero, destinationGroupsCallback), destinationGroupsCallback);
		}

		public unsafe ProResult ResiEnumerateEncoderProfiles(Action<EncoderProfile> callback)
		{
			ProEnumerateResiEncoderProfiles encoderProfilesCallback =
				(nativePtr, userData) =>
				{
					// Same per-item wrapping as ResiEnumerateDestinationGroups.
					var profile = new EncoderProfile((ProResiEncoderProfile.__Internal*) nativePtr.ToPointer());
					callback(profile);
				};

			return InvokeWithCallbacks(() => ResiEnumerateEncoderProfiles(IntPtr.Zero, encoderProfilesCallback), encoderProfilesCallback);
		}
		#endregion RESI

		public ProResult TriggerTestPattern(TriggerHandle handle, object clientObject)
		{
			// The handle is always allocated, and OperationStateChangedCallback frees it on
			// Released.
			var gcHandle = GCHandle.Alloc(clientObject);
			return base.TriggerTestPattern(handle.RawValue, GCHandle.ToIntPtr(gcHandle));
		}

		[Obsolete("Use the overload that takes a client object", error: true)]
		public new ProResult TriggerTestPattern(ulong handle, nint clientPtr)
		{
			throw new NotImplementedException();
		}

		public unsafe ProResult TriggerBuildIndex(TriggerHandle handle, Guid slideID, int buildIndex)
		{
			// The Guid parameter lives on this method's stack, so its address stays valid for the
			// duration of the native call.
			return ProCoreInstanceBase.__Internal.TriggerBuildIndex(this.__Instance, handle.RawValue, (IntPtr)(&slideID), buildIndex);
		}

		[Obsolete("Use the overload that takes a TriggerHandle and a Guid.", error: true)]
		public new ProResult TriggerBuildIndex(ulong handle, ProUUID slideID, int buildIndex)
		{
			throw new NotImplementedException();
		}

		public unsafe ProResult TriggerLogo(TriggerHandle handle, Action action)
		{
			var actionBuffer = action.ToByteArray();
			fixed (byte* actionBufferPointer = actionBuffer)
			{
				// The action is serialized and pinned for the call, with no options or client
				// object.
				return TriggerLogo(handle.RawValue, (IntPtr) actionBufferPointer, actionBuffer.Length);
			}
		}

		public unsafe ProResult ControlTransport(ProLayerIndex layer, ControlTransport controlTransport)
		{
			var actionBuffer = controlTransport.ToByteArray();
			fixed (byte* actionBufferPointer = actionBuffer)
			{
				// The transport control message is serialized and pinned for the layer call.
				return base.ControlTransport(layer, (IntPtr) actionBufferPointer, actionBuffer.Length);
			}
		}

		[Obsolete("Use the call that takes proto directly.", error: true)]
		public new ProResult ControlTransport(ProLayerIndex layer, nint buffer, int size)
		{
			throw new NotImplementedException();
		}

		public unsafe ProResult InspectAction(Action action)
		{
			var actionBuffer = action.ToByteArray();
			fixed (byte* packetPointer = actionBuffer)
			{
				// Serialized and pinned in the same way as TriggerLogo.
				return base.InspectAction((IntPtr) packetPointer, actionBuffer.Length);
			}
		}

		[Obsolete("Use the call that takes proto directly.", error: true)]
		public new ProResult InspectAction(nint buffer, int size)
		{
			throw new NotImplementedException();
		}

		public unsafe ProResult SetSidebarPreviewScreenID(Guid screenID)
		{
			// The native call receives the address of the Guid parameter, valid while this call
			// runs.
			return ProCoreInstanceBase.__Internal.SetSidebarPreviewScreenID(this.__Instance,(IntPtr)(&screenID));
		}

		[Obsolete("Use the overload that takes a string directly.", error: true)]
		public new ProResult SendStageMessage(nint stageMessage)
		{
			throw new NotImplementedException();
		}

		public unsafe ProResult SendStageMessage(string stageMessage)
		{
			// The message is sent as terminated UTF-8 pinned for the call.
			fixed (byte* stageMessagePtr = Encoding.UTF8.GetBytes(stageMessage + "\0"))
			{
				return base.SendStageMessage((IntPtr) stageMessagePtr);
			}
		}

		public unsafe void InitializeWSCallbacks()
		{
			// The connected callback answers the engine with 1 to accept or 0 otherwise, as
			// decided by ConnectedWSCallback.
			var connectedCallback = new ProWSConnectedCallback((ulong h, IntPtr matchCriteria, ProNetworkEndpointType endpointType, void** unused) =>
			{
				return (ConnectedWSCallback?.Invoke(h, endpointType) == true) ? (uint)1 : 0;
			});

			// Only the connection handle is forwarded; the endpoint type is not.
			var disconnectedCallback = new ProWSDisconnectedCallback((ulong h, ProNetworkEndpointType endpointType, IntPtr unused, IntPtr userData) =>
			{
				DisconnectedWSCallback?.Invoke(h);
			});

			var messageCallback = new ProWSMessageCallback((ulong h, ProNetworkEndpointType endpointType, IntPtr unused, IntPtr userData, IntPtr messageData, IntPtr resultData) =>
			{
				var messageDataPtr = (ProWSMessageData.__Internal*)messageData;
				(ProWSDataType, byte[]?) response;

				// The reply keeps the request's data type: text requests get text replies and
				// binary requests get binary ones; any other type gets no reply.
				switch (messageDataPtr->dataType)
				{
					case ProWSDataType.Text:
						response = (ProWSDataType.Text, GetWSMessageResponse());
						break;
					case ProWSDataType.Binary:
						response = (ProWSDataType.Binary, GetWSAPIResponse());
						break;
					default:
						response = (ProWSDataType.Null, null);
						break;
				}

				var (dataType, buffer) = response;

				// A reply is written into the engine's result struct in a buffer from
				// ProCore.DataTransferAlloc, and returning 1 tells the engine a reply exists.
				if (buffer != null)
				{
					((ProWSMessageData.__Internal*)resultData)->dataType = dataType;
					((ProWSMessageData.__Internal*)resultData)->buffer = ProCore.DataTransferAlloc((uint)buffer.Length);
					((ProWSMessageData.__Internal*)resultData)->length = (ulong)buffer.Length;
					Marshal.Copy(buffer, 0, ((ProWSMessageData.__Internal*)resultData)->buffer, buffer.Length);
					return 1;
				}


				byte[]? GetWSMessageResponse()
				{
					// Text is answered only for web-message, remote and stage endpoints; other
					// endpoints get null and therefore no reply.
					if (endpointType.IsAnyOf(ProNetworkEndpointType.kProNetworkEndpointWebMessage, ProNetworkEndpointType.kProNetworkEndpointRemote, ProNetworkEndpointType.kProNetworkEndpointStage))
					{
						// The message is decoded from exactly length bytes, so no terminating zero
						// is needed.
						var messageString = Encoding.UTF8.GetString((byte*)messageDataPtr->buffer.ToPointer(), (int)messageDataPtr->length);
						var result = MessagesWSCallback?.Invoke(h, messageString);

						if (result != null)
						{
							return Encoding.UTF8.GetBytes(result);
						}
					}

					return null;
				}

				byte[]? GetWSAPIResponse()
				{
					// Binary messages are handled only on the network API endpoint and parsed as a
					// ProApiIn.
					if(endpointType == ProNetworkEndpointType.kProNetworkEndpointNetworkAPI)
					{
						var stream = new UnmanagedMemoryStream((byte*)messageDataPtr->buffer.ToPointer(), (int)messageDataPtr->length);
						var request = ProApiIn.Parser.ParseFrom(stream);
						// The first set field wins: a plain network API request only notifies and
						// returns no reply, while v1 and handler requests return their serialized
						// replies.
						if(request.NetworkApi != null)
						{
							NetworkAPICallback?.Invoke(request.NetworkApi);
						}
						else if(request.NetworkApiV1 != null)
						{
							return APIV1Callback?.Invoke(request.NetworkApiV1)?.ToByteArray();
						}
						else if (request.HandlerIn != null)
						{
							return LinkCallback?.Invoke(request.HandlerIn)?.ToByteArray();
						}
					}
					return null;
				}

				// Reached when there is no reply; 0 tells the engine nothing was written.
				return 0;
			});

			// All three delegates are retained with no release, since the engine keeps them after
			// this method returns.
			RetainCallbacks(connectedCallback, disconnectedCallback, messageCallback);

			NetSetWSCallbacks(IntPtr.Zero, connectedCallback, disconnectedCallback, messageCallback);
		}

		public ProResult SendNetworkAPICommand(NetworkAPI command)
		{
			// Each send method wraps its payload in a different field of ProApiOut and shares
			// SendProtoAPIOut.
			var protoApiOut = new ProApiOut
			{
				NetworkApi = command
			};

			return SendProtoAPIOut(protoApiOut);
		}

		public ProResult SendNetworkAPICommand(NetworkAPI_v1 v1)
		{
			var protoApiOut = new ProApiOut
			{
				NetworkApiV1 = v1
			};

			return SendProtoAPIOut(protoApiOut);
		}

		public ProResult SendLinkAction(ClientAction protoClientAction)
		{
			var protoApiOut = new ProApiOut
			{
				ClientAction = protoClientAction
			};
			return SendProtoAPIOut(protoApiOut);
		}

		private unsafe ProResult SendProtoAPIOut(ProApiOut protoApiOut)
		{
			// The message is serialized and pinned, and the native message struct points at the
			// pinned array only for the send call.
			byte[] serialized = protoApiOut.ToByteArray();
			fixed (byte* sPtr = serialized)
			{
				var messageData = new ProWSMessageData
				{
					DataType = ProWSDataType.Binary,
					Buffer = (IntPtr)sPtr,
					Length = (ulong)serialized.Length
				};
				Marshal.Copy(serialized, 0, messageData.Buffer, serialized.Length);
				return NetSendNetworkAPIMessage(messageData);
			}
		}

		public void SendLinkActionResponse(HandlerOut response)
		{
			var protoApiOut = new ProApiOut
			{
				HandlerOut = response
			};
			// The native result is discarded here.
			SendProtoAPIOut(protoApiOut);
		}

		[Obsolete("Use the call that takes proto directly.", error: true)]
		public new ProResult NetSetNetworkMessageData(nint messageData, int packetSize)
		{
			throw new NotImplementedException();
		}

		public unsafe ProResult NetSetNetworkMessageData(MessageDocument messageDocument)
		{
			// Serialized and pinned for the native setter.
			var serialized = messageDocument.ToByteArray();
			fixed (byte* messageDataPtr = serialized)
			{
				return base.NetSetNetworkMessageData((IntPtr) messageDataPtr, serialized.Length);
			}
		}

		public unsafe ProResult NetSetConfigurationData(ProApiNetworkConfiguration config)
		{
			// Same serialize-and-pin pattern for the configuration message.
			var serialized = config.ToByteArray();
			fixed (byte* configDataPtr = serialized)
			{
				return NetSetConfigurationData((IntPtr) configDataPtr, serialized.Length);
			}
		}
		
		[Obsolete("Use the overload that takes a string directly", error: true)]
		public new ProResult NetWSSendClient(ulong clientHandle, ProWSMessageData messageData)
		{
			throw new NotImplementedException();
		}
		
		public ProResult NetWSSendClient(ulong clientHandle, string message)
		{
			// The text is sent as UTF-8 without a terminating zero; Length carries the byte count.
			var messageArray = Encoding.UTF8.GetBytes(message);
			var messageData = new ProWSMessageData
			{
				DataType = ProWSDataType.Text,
				Buffer = ProCore.DataTransferAlloc((uint)messageArray.Length),
				Length = (ulong)messageArray.Length
			};
			Marshal.Copy(messageArray, 0, messageData.Buffer, messageArray.Length);
			return base.NetWSSendClient(clientHandle, messageData);
		}
		
		public unsafe ProResult TriggerClearSlotAction(ProLayerIndex layerIndex, Guid slotID, ProContentDestination contentDestination = ProContentDestination.Global)
		{
			// The slot Guid is passed by address; the destination defaults to Global.
			return ProCoreInstanceBase.__Internal.TriggerClearSlotAction((this).__Instance,contentDestination,layerIndex,(IntPtr)(&slotID));
		}

		public ProResult TriggerClearLayerAction(ProLayerIndex layerIndex, ProContentDestination contentDestination = ProContentDestination.Global)
		{
			// Clears a whole layer rather than one slot, with the same Global default.
			return ProCoreInstanceBase.__Internal.TriggerClearLayerAction((this).__Instance, contentDestination, layerIndex);
		}

		[Obsolete("use the other overload", error: true)]
		public new ProResult TriggerSlideElementUpdate(ulong trigger, ProUUID slideID, ProUUID elementID)
		{
			throw new NotSupportedException();
		}

		public ProResult TriggerSlideElementUpdate(TriggerHandle trigger, Guid slideID, Guid elementID)
		{
			// Both Guids are converted to ProUUID with Guid.ToByteArray, as in StopScreenCapture.
			return base.TriggerSlideElementUpdate(trigger.RawValue, new ProUUID { Bytes = slideID.ToByteArray() }, new ProUUID { Bytes = elementID.ToByteArray() });
		}

		public unsafe ProResult UpdateClearGroups(ClearGroupsDocument protoClearGroupsDocument)
		{
			// Serialized and pinned in the same way as the other document setters.
			var serialized = protoClearGroupsDocument.ToByteArray();
			fixed (byte* messageDataPtr = serialized)
			{
				return UpdateClearGroups((IntPtr)messageDataPtr, serialized.Length);
			}
		}

		public override void Dispose(bool disposing)
		{
			// The native instance is destroyed before the create info and the delegate set are
			// released, so the engine can no longer call into delegates that are about to become
			// collectable.
			DestroyInstance();

			if (_createInfo != null)
			{
				_createInfo.Dispose();
				_createInfo = null;
			}

			_delegateHandles.Clear();
			base.Dispose(disposing);
		}
	}
}
