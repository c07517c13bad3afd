/*
 * Public client contract that combines all the module command interfaces with the event container,
 * the current connection state and connect/disconnect calls.
 */
using Renvelia.MXC.Wired.Events;
using Renvelia.MXC.Wired.Interface.Moduls;
using Renvelia.MXC.Wired.Models.Device;

namespace Renvelia.MXC.Wired.Interface
{
	public interface IRenveliaMXCWired :
		IAudioModule,
		IInterpretationModule,
		IMeetingModule,
		IMicrophoneModule,
		INamesignModule,
		ISpeechModule,
		IVotingModule
	{
		RenveliaMXCWiredEvents Events { get; }
		DeviceConnectedState ConnectedState { get; }
		/// <summary>
		/// Connect is synchronous while Disconnect returns a Task.
		/// </summary>
		void Connect();
		Task Disconnect();
	}
}
