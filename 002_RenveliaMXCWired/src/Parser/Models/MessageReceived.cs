/*
 * Wraps one line of bytes received from the device and derives everything else from it on demand:
 * the decoded text, the message type read from its first word, the text without the type word, and
 * the space-separated fields. Nothing is cached, so each read of Type or StringArray decodes the
 * bytes again.
 */
using ralreRo.Helper.Global;
using System;
using System.Linq;
using System.Text;

namespace Renvelia.MXC.Wired.Parser.Models;
class MessageReceived
{
    #region Properties

    public ArraySegment<byte> Data { get; set; }
    public string Message => Encoding.Default.GetString(Data);
    /// <summary>
    /// Every occurrence of the type's description is removed, not only the leading one, before
    /// trimming and stripping backslashes; the parser runs its regular expressions on this text.
    /// </summary>
    public string MessageWithoutType => Message.Replace(Type.ToDescriptionString(), string.Empty).Trim().Replace("\\", string.Empty);
    public MessageType Type
    {
        get
        {
            // Only the first word names the type; a single-word message is looked up as a whole.
            // An unmatched word gives unknow.
            if (Message.Any(char.IsWhiteSpace))
            {
                var typeWord = Message;
                var endTypeIndex = Message.IndexOf(" ");
                if (endTypeIndex > 0)
                {
                    typeWord = Message[..endTypeIndex];
                }
                typeWord = typeWord.Trim();

                return Enum.GetValues(typeof(MessageType))
                    .Cast<MessageType>()
                    .FirstOrDefault(x => x.ToDescriptionString().Equals(typeWord, StringComparison.OrdinalIgnoreCase), MessageType.unknow);
            }

            return Message.ToEnum(MessageType.unknow);
        }
    }
    /// <summary>
    /// Element 0 is the type word, so values start at index 1; consecutive spaces produce empty
    /// entries.
    /// </summary>
    public string[] StringArray => Type is MessageType.unknow or MessageType.command_error ? Array.Empty<string>() : Message.Split(" ");

    #endregion

    #region Constructors

    private MessageReceived(ArraySegment<byte> data)
    {
        Data = data;
    }

    #endregion

    #region Methods

    public static MessageReceived Parse(ArraySegment<byte> data)
    {
        return new MessageReceived(data);
    }

    #endregion
}
