namespace Renvelia.MXC.Wired.Sender.Interface;

/// <summary>
/// Builds the payloads of interpretation commands; it has none yet.
/// </summary>
internal interface IRenveliaMXCWiredInterpretationSender
{
}
