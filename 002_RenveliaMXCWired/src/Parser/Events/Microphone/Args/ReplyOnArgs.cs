/*
 * Payload for ReplyOn with seat number, reply position, reply value and name.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class ReplyOnArgs
    {
        public int SeatNo { get; }
        public string Name { get; } = string.Empty;
        public int ReplyPosition { get; }
        public int Reply { get; }

        /// <summary>
        /// The parameter order (seat, position, reply, name) differs from the property order, so
        /// callers must pass the name last. For example, (4, 2, 1, "A") gives SeatNo 4,
        /// ReplyPosition 2, Reply 1 and Name "A".
        /// </summary>
        internal ReplyOnArgs( int seatNo, int replyPosition, int reply, string name )
        {
            SeatNo = seatNo;
            ReplyPosition = replyPosition;
            Reply = reply;
            Name = name;
        }
    }
}
