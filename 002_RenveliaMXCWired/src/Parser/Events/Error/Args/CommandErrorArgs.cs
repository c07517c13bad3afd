/*
 * Carries a failed command's error text to CommandError subscribers. Only code in this assembly
 * can construct it.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Error.Args
{
    public class CommandErrorArgs
    {
        public string Error { get; private set; } = string.Empty;

        internal CommandErrorArgs( string error ) 
        {
            this.Error = error;
        }
    }
}
