/*
 * Payload for a failed connection attempt, holding endpoint, state and reason. The setters are
 * private and no member calls them, so the values stay as constructed.
 */
using Renvelia.MXC.Wired.Models.Device;

namespace Renvelia.MXC.Wired.Events.Device.Args
{
    public class DeviceConnectionFailedArgs
	{
		internal DeviceConnectionFailedArgs(string address, int port, DeviceConnectedState state, string reason)
		{
			Address = address;
			Port = port;
			State = state;
			Reason = reason;
		}
		public string Address { get; private set; } = string.Empty;
		public int Port { get; private set; }
		public DeviceConnectedState State { get; private set; } = DeviceConnectedState.Unknow;
		public string Reason { get; private set; } = string.Empty;
	}
}
