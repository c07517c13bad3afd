/*
 * Holds the framing and encoding used by the audio and meeting senders. GetCommandBytes encodes
 * with Encoding.Default, and GetCommandLogEntry renders the bytes as hex; for example, the bytes
 * of "AB" appear as "41 0x42".
 */
using Renvelia.MXC.Wired.Sender.Interface;
using System;
using System.Text;

namespace Renvelia.MXC.Wired.Sender
{
    internal class RenveliaMXCWiredCommonSender : IRenveliaMXCWiredCommonSender
    {
        public byte[] GetCommandBytes(string command)
        {
            return Encoding.Default.GetBytes(command);
        }

        public string GetCommandLogEntry(string command, byte[] commandBytes)
        {
            return $"Command: {command} in bytes {BitConverter.ToString(commandBytes).Replace("-", " 0x")}";
        }

        public string PrepareCommand(string command)
        {
            // The EndsWith check appends Environment.NewLine only when missing, so an already
            // terminated command never gets a second line break.
            if (!command.EndsWith(Environment.NewLine))
            {
                command += Environment.NewLine;
            }

            return command;
        }
    }
}
