/*
 * Payload for MicrophonePriority that pairs a seat number with its numeric priority value.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class MicrophonePriorityArgs
    {
        public int SeatNo { get; }

        public int Priority { get; }

        internal MicrophonePriorityArgs( int seatNo, int priority )
        {
            SeatNo = seatNo;
            Priority = priority;
        }
    }
}
