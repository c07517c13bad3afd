/*
 * Payload for SignText: a serial number identifying the sign plus its two text lines, passed
 * through unchanged.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Namesign.Args
{
    public class SignTextArgs
    {
        public string SerialNumber { get;  }
        public string FirstLine { get; }
        public string SecondLine { get; }

        internal SignTextArgs( string serialNumber, string firstLine, string secondLine )
        {
            SerialNumber = serialNumber;
            FirstLine = firstLine;
            SecondLine = secondLine;
        }
    }
}
