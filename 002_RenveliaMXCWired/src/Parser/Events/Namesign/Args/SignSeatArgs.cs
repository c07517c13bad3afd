/*
 * Payload for SignSeat that links a sign's serial number to primary and secondary seat values. All
 * three are kept as strings, so seat identifiers are not parsed to numbers here.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Namesign.Args
{
    public class SignSeatArgs
    {
        public string SerialNumber { get; }

        public string PrimarySeat { get; }

        public string SecondarySeat { get; }

        internal SignSeatArgs( string serialNumber, string primarySeat, string secondarySeat )
        {
            SerialNumber = serialNumber;
            PrimarySeat = primarySeat;
            SecondarySeat = secondarySeat;
        }
    }
}
