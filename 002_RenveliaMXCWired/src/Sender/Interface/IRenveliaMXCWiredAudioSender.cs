/*
 * Builds audio command payloads; each method returns the encoded bytes for its command rather than
 * sending them.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Sender.Interface;

internal interface IRenveliaMXCWiredAudioSender
{
	byte[] LoudSpeakerVolume(int Volume);
	byte[] LineInputLevel(LineInput Line, int Level);
	byte[] LineInputGain(LineInput Line, int Gain);
	byte[] LineOutputVolume(LineOutput Line, int Level);
	byte[] IndividualSpeakerAttenuation(int SeatNo, int Attenuation);
	byte[] IndividualMicrophoneAttenuation(int SeatNo, int Attenuation);
	byte[] IndividualMicrophoneLevel(int SeatNo, int Level);
	byte[] AudioStatus();
}
