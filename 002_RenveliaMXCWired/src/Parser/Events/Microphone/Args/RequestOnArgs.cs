/*
 * Payload for RequestOn with seat number, request position and name.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class RequestOnArgs
    {
        public int SeatNo { get; }
        public string Name { get; } = string.Empty;
        public int RequestPosition { get; }

        /// <summary>
        /// The name comes last, after requestPosition. For example, (7, 3, "B") gives SeatNo 7,
        /// RequestPosition 3 and Name "B".
        /// </summary>
        internal RequestOnArgs( int seatNo, int requestPosition, string name )
        {
            SeatNo = seatNo;
            RequestPosition = requestPosition;
            Name = name;
        }
    }
}
