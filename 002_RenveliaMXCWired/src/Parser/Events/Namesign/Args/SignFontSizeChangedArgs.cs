/*
 * Payload for SignFontSizeChanged carrying the new size value as PtSize.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Namesign.Args
{
    public class SignFontSizeChangedArgs
    {
        public int PtSize { get; }

        internal SignFontSizeChangedArgs( int ptSize )
        {
            PtSize = ptSize;
        }
    }
}
