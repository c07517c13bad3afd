/*
 * Payload carrying the reported maximum total number of speakers.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class MaxTotalSpeakersArgs
    {
        public int MaxTotalSpeakers { get; }

        internal MaxTotalSpeakersArgs( int maxTotalSpeakers )
        {
            MaxTotalSpeakers = maxTotalSpeakers;
        }
    }
}
