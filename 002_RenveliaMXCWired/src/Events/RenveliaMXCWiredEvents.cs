/*
 * Root event container that groups debug, device-connection and parser (module) events. Each group
 * starts as a fresh instance, and every setter turns null into a new empty group, so the getters
 * never return null.
 */
using Renvelia.MXC.Wired.Events.Debugs;
using Renvelia.MXC.Wired.Events.Device;
using Renvelia.MXC.Wired.Parser.Events;

namespace Renvelia.MXC.Wired.Events
{
    public class RenveliaMXCWiredEvents
    {
		private RenveliaMXCWiredDebugEvents _debug = new();
		public RenveliaMXCWiredDebugEvents Debug
		{
			get => _debug;
			// Handlers live on the group instance, so assigning a new group drops subscriptions
			// made on the old one.
			set => _debug = value ?? new RenveliaMXCWiredDebugEvents();
		}

		private RenveliaMXCWiredDeviceEvents _device = new();
		public RenveliaMXCWiredDeviceEvents Device
		{
			get => _device;
			set => _device = value ?? new RenveliaMXCWiredDeviceEvents();
		}

		private RenveliaMXCWiredParserEvents _modules = new();
		public RenveliaMXCWiredParserEvents Modules
		{
			get => _modules;
			set => _modules = value ?? new RenveliaMXCWiredParserEvents();
		}
	}
}
