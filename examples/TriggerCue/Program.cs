using System;
using System.Windows.Threading;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop;

// Does a WPF program's part: on a thread with a Dispatcher, it starts an engine instance from the
// install path given as the first argument, lists the audio outputs, triggers a cue and activates
// it, then disposes the instance.
internal static class Program
{
	[STAThread]
	private static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: TriggerCue <engine install path>");
			return 2;
		}

		using var instance = new ProCoreInstance(Dispatcher.CurrentDispatcher,
			(type, message, userData) => Console.WriteLine($"{type}: {message}"),
			exception => Console.Error.WriteLine(exception),
			args[0], showAdvancedOnScreenStats: false, ndiShowLocalSources: false, ndiInputGroups: "", ndiExtraIPs: "");

		Console.WriteLine($"EnumerateAudioOutputs: {instance.EnumerateAudioOutputs(device => Console.WriteLine($"audio output: {device.Name}"))}");

		var handle = instance.AcquireTriggerHandle();
		Console.WriteLine($"trigger handle: {handle.RawValue}");
		Console.WriteLine($"TriggerCue: {instance.TriggerCue(handle, new Cue(), clientObject: null)}");
		Console.WriteLine($"TriggerActivate: {instance.TriggerActivate(handle)}");
		return 0;
	}
}
