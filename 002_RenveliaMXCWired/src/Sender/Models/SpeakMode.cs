/*
 * Speaking modes whose Description holds a short word; values 4 to 6 are modes 0, 2 and 3 with
 * "+reply" appended, and fifo has no reply variant.
 */
using System.ComponentModel;

namespace Renvelia.MXC.Wired.Sender.Models;

public enum SpeakMode
{ 
	[Description("auto")] Automatic = 0,
	[Description("fifo")] Fifo = 1,
	[Description("manual")] Manual = 2,
	[Description("vox")] VoiceActive = 3,
	[Description("auto+reply")] AutomaticAndReply = 4,
	[Description("manual+reply")] ManualAndReply = 5,
	[Description("vox+reply")] VoiceActiveAndReply = 6,
}
