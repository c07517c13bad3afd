/*
 * Empty marker payload for SignStatusDone.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Namesign.Args
{
    public class SignStatusDoneArgs
    {
        internal SignStatusDoneArgs() { }
    }
}
