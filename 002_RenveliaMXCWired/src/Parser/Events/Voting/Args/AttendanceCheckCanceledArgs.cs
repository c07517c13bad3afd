/*
 * Empty marker payload for AttendanceCheckCanceled.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Voting.Args
{
    public class AttendanceCheckCanceledArgs
    {
        internal AttendanceCheckCanceledArgs() { }
    }
}
