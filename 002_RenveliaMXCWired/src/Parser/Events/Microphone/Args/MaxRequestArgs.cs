/*
 * Payload carrying the reported maximum number of requests.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class MaxRequestArgs
    {
        public int MaxRequest { get; }
        internal MaxRequestArgs( int maxRequest )
        {
            MaxRequest = maxRequest;
        }
    }
}
