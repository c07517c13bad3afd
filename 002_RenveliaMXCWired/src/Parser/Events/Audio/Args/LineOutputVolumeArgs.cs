/*
 * Payload for a parsed line-output volume reply, naming the output channel (A–H) and its level.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Audio.Args
{
    public class LineOutputVolumeArgs
    {
        internal LineOutputVolumeArgs(LineOutput line, int level)
        {
            Line = line;
            Level = level;
        }
        public LineOutput Line { get; }
        public int Level { get; }
    }
}
