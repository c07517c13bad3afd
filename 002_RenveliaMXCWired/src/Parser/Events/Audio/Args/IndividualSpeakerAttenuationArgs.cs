/*
 * Payload for a parsed speaker-attenuation reply, pairing a seat number with its attenuation.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Audio.Args
{
    public class IndividualSpeakerAttenuationArgs
    {
        internal IndividualSpeakerAttenuationArgs(int seatNo, int attenuation)
        {
            SeatNo = seatNo;
            Attenuation = attenuation;
        }
        public int SeatNo { get; }
        public int Attenuation { get; }
    }
}
