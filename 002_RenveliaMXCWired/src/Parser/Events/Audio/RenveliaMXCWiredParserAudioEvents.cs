/*
 * Audio event group fed by the parser: library code calls the internal handler for each decoded
 * audio reply, and the handler raises the matching public event with the sender passed in. The
 * payloads are read-only and created only inside the library. AudioStatusDone has an empty
 * payload, so it only marks completion. Line input events carry a LineInput value that identifies
 * the input.
 */
using Renvelia.MXC.Wired.Parser.Events.Audio.Args;

namespace Renvelia.MXC.Wired.Parser.Events.Audio;

public class RenveliaMXCWiredParserAudioEvents
{
	public event EventHandler<LoudSpeakerVolumeArgs> LoudSpeakerVolume;
	public event EventHandler<LineInputLevelArgs> LineInputLevel;
	public event EventHandler<LineInputGainArgs> LineInputGain;
	public event EventHandler<LineOutputVolumeArgs> LineOutputVolume;
	public event EventHandler<IndividualSpeakerAttenuationArgs> IndividualSpeakerAttenuation;
	public event EventHandler<IndividualMicrophoneAttenuationArgs> IndividualMicrophoneAttenuation;
	public event EventHandler<IndividualMicrophoneLevelArgs> IndividualMicrophoneLevel;
	/// <summary>
	/// Subscribers to AudioStatusDone receive no data; use it to know when a status query's replies
	/// are complete.
	/// </summary>
	public event EventHandler<AudioStatusDoneArgs> AudioStatusDone;

	/// <summary>
	/// Every handler raises synchronously on the parser's calling thread and does nothing when no
	/// handler is attached; a throwing subscriber stops later subscribers and propagates into the
	/// caller.
	/// </summary>
	internal void HandlerLineOutputVolume(object sender, LineOutputVolumeArgs args) => LineOutputVolume?.Invoke(sender, args);
	internal void HandlerLoudSpeakerVolume(object sender, LoudSpeakerVolumeArgs args) => LoudSpeakerVolume?.Invoke(sender, args);
	internal void HandlerLineInputLevel(object sender, LineInputLevelArgs args) => LineInputLevel?.Invoke(sender, args);
	internal void HandlerLineInputGain(object sender, LineInputGainArgs args) => LineInputGain?.Invoke(sender, args);
	internal void HandlerIndividualSpeakerAttenuation(object sender, IndividualSpeakerAttenuationArgs args) => IndividualSpeakerAttenuation?.Invoke(sender, args);
	internal void HandlerIndividualMicrophoneAttenuation(object sender, IndividualMicrophoneAttenuationArgs args) => IndividualMicrophoneAttenuation?.Invoke(sender, args);
	internal void HandlerIndividualMicrophoneLevel(object sender, IndividualMicrophoneLevelArgs args) => IndividualMicrophoneLevel?.Invoke(sender, args);
	internal void HandlerAudioStatusDone(object sender, AudioStatusDoneArgs args) => AudioStatusDone?.Invoke(sender, args);
}
