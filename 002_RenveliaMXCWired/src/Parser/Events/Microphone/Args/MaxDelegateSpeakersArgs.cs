/*
 * Payload carrying the maximum number of delegate speakers reported by the parser.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class MaxDelegateSpeakersArgs
    {
        public int MaxSpeakers { get; }
        internal MaxDelegateSpeakersArgs( int maxSpeakers )
        {
            MaxSpeakers = maxSpeakers;
        }
    }
}
