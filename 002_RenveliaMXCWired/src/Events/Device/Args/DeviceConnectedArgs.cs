/*
 * Read-only payload describing a successful connection: the endpoint address and port, the
 * resulting DeviceConnectedState and a reason string. Only library code can create it.
 */
using Renvelia.MXC.Wired.Models.Device;

namespace Renvelia.MXC.Wired.Events.Device.Args
{
    public class DeviceConnectedArgs
	{
		internal DeviceConnectedArgs(string address, int port, DeviceConnectedState state, string reason)
		{
			Address = address;
			Port = port;
			State = state;
			Reason = reason;
		}
		public string Address { get; } = string.Empty;
		public int Port { get; }
		public DeviceConnectedState State { get; } = DeviceConnectedState.Unknow;
		public string Reason { get; } = string.Empty;
	}
}
