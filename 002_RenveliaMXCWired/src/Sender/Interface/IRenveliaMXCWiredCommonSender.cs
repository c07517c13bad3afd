/*
 * Turns a command string into wire bytes and a matching log entry.
 */
namespace Renvelia.MXC.Wired.Sender.Interface;

internal interface IRenveliaMXCWiredCommonSender
{
	string PrepareCommand(string command);
	byte[] GetCommandBytes(string command);
	/// <summary>
	/// The log entry takes both the command text and its already-encoded bytes.
	/// </summary>
	string GetCommandLogEntry(string command, byte[] commandBytes);
}
