/*
 * Payload for a parsed line-input gain reply, identifying the input and its gain.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Audio.Args
{
    public class LineInputGainArgs
    {
		internal LineInputGainArgs(LineInput line, int gain)
		{
			Line = line;
			Gain = gain;
		}
		public LineInput Line { get; }
		public int Gain { get; }
	}
}
