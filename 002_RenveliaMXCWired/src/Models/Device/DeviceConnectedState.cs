/*
 * Connection states grouped by tens: 0–1 down, 10–11 up, 20 failed, 99 unknown.
 */
namespace Renvelia.MXC.Wired.Models.Device
{
	public enum DeviceConnectedState
	{
		Disconnected = 0,
		Disconnecting = 1,
		Connected = 10,
		Connecting = 11,
		Failed = 20,
		Unknow = 99,
	}
}
