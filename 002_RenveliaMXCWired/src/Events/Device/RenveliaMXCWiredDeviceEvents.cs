/*
 * Connection-lifecycle event group: library code calls the internal handlers to raise connected,
 * disconnected and failed events, forwarding the sender it is given.
 */
using Renvelia.MXC.Wired.Events.Device.Args;

namespace Renvelia.MXC.Wired.Events.Device
{
	public class RenveliaMXCWiredDeviceEvents
	{
		public event EventHandler<DeviceConnectedArgs> DeviceConnected;
		public event EventHandler<DeviceDisconnectedArgs> DeviceDisconnected;
		public event EventHandler<DeviceConnectionFailedArgs> DeviceConnectionFailed;

		/// <summary>
		/// Each handler raises synchronously on the caller's thread; an exception from one
		/// subscriber stops the later ones and reaches the calling code.
		/// </summary>
		internal void HandlerDeviceConnected(object sender, DeviceConnectedArgs args) => DeviceConnected?.Invoke(sender, args);
		internal void HandlerDeviceDisconnected(object sender, DeviceDisconnectedArgs args) => DeviceDisconnected?.Invoke(sender, args);
		internal void HandlerDeviceConnectionFailed(object sender, DeviceConnectionFailedArgs args) => DeviceConnectionFailed?.Invoke(sender, args);
	}
}
