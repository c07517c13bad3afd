/*
 * Lets the parser report command errors. It calls HandlerCommandError, which passes sender and
 * args unchanged to CommandError subscribers, or does nothing when there are none.
 */
using Renvelia.MXC.Wired.Parser.Events.Error.Args;

namespace Renvelia.MXC.Wired.Parser.Events.Error
{
    public class RenveliaMXCWiredParserErrorEvents
    {
        public event EventHandler<CommandErrorArgs>? CommandError;

        internal void HandlerCommandError( object sender, CommandErrorArgs args )
        {
            CommandError?.Invoke(sender, args);
        }
    }
}
