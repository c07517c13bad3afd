/*
 * Payload for a parsed line-input level reply, identifying which input and its level.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Audio.Args
{
    public class LineInputLevelArgs
    {
		internal LineInputLevelArgs(LineInput line, int level)
		{
			Line = line;
			Level = level;
		}
		public LineInput Line { get; }
		public int Level { get; }
	}
}
