/*
 * Payload carrying the reported maximum number of replies.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class MaxRepliesArgs
    {
        public int MaxReplies { get; }
        internal MaxRepliesArgs( int maxReplies )
        {
            MaxReplies = maxReplies;
        }
    }
}
