/*
 * Empty payload; the event only signals that an audio status reply has finished.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Audio.Args
{
    public class AudioStatusDoneArgs
    {
		internal AudioStatusDoneArgs()
		{

		}
	}
}
