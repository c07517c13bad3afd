/*
 * Payload for a parsed loudspeaker volume reply holding the reported volume.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Audio.Args
{
    public class LoudSpeakerVolumeArgs
    {
        internal LoudSpeakerVolumeArgs(int volume)
        {
            Volume = volume;
        }
        public int Volume { get; }
    }
}
