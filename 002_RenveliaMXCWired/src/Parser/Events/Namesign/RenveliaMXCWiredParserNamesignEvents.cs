/*
 * Publishes name-sign notifications (mode, font size, seat assignment, text and status completion)
 * to outside code. The parser calls an internal Handler method, which passes sender and args
 * unchanged to the event of the same name. With no subscribers the call does nothing.
 */
using Renvelia.MXC.Wired.Parser.Events.Namesign.Args;

namespace Renvelia.MXC.Wired.Parser.Events.Namesign
{
    public class RenveliaMXCWiredParserNamesignEvents
    {
        public event EventHandler<SignModeArgs>? SignMode;

        public event EventHandler<SignFontSizeChangedArgs>? SignFontSizeChanged;

        public event EventHandler<SignSeatArgs>? SignSeat;

        public event EventHandler<SignTextArgs>? SignText;

        public event EventHandler<SignStatusDoneArgs>? SignStatusDone;

        /// <summary>
        /// Subscribers run synchronously in subscription order. One that throws stops the later
        /// ones, and the exception reaches the parser.
        /// </summary>
        internal void HandlerSignMode( object sender, SignModeArgs args ) 
        {
            SignMode?.Invoke(sender, args);
        }

        internal void HandlerSignFontSizeChanged( object sender, SignFontSizeChangedArgs args ) 
        {
            SignFontSizeChanged?.Invoke(sender, args);
        }

        internal void HandlerSignSeat( object sender, SignSeatArgs args )
        {
            SignSeat?.Invoke(sender, args);
        }

        internal void HandlerSignText( object sender, SignTextArgs args )
        {
            SignText?.Invoke(sender, args);
        }

        internal void HandlerSignStatusDone( object sender, SignStatusDoneArgs args ) 
        {
            SignStatusDone?.Invoke(sender, args); 
        }
    }
}
