using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Interface.Moduls
{
	/// <summary>
	/// Audio commands; each returns a Task that completes when the command has been sent, while
	/// replies arrive through events.
	/// </summary>
	public interface IAudioModule
	{
		/// <summary>
		/// Loudspeaker Volume
		/// </summary>
		Task LoudSpeakerVolume(int Volume);
		/// <summary>
		/// Line input level
		/// </summary>
		/// <param name="Line"> input number </param>
		Task LineInputLevel(LineInput Line, int Level);
		/// <summary>
		/// Line input gain
		/// </summary>
		/// <param name="Line"> input number </param>
		Task LineInputGain(LineInput Line, int Gain);
		/// <summary>
		/// Line output volume
		/// </summary>
		/// <param name="Line"> output identifier </param>
		Task LineOutputVolume(LineOutput Line, int Level);
		/// <summary>
		/// Seat numbers identify individual delegate units.
		/// </summary>
		Task IndividualSpeakerAttenuation(int SeatNo, int Attenuation);
		Task IndividualMicrophoneAttenuation(int SeatNo, int Attenuation);
		Task IndividualSpeakerLevel(int SeatNo, int Level);
		/// <summary>
		/// Requests current audio settings; the end of the reply is marked by the AudioStatusDone
		/// event.
		/// </summary>
		Task AudioStatus();
	}
}
