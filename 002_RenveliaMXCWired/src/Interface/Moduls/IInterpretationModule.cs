namespace Renvelia.MXC.Wired.Interface.Moduls
{
	/// <summary>
	/// Interpretation commands; the driver offers none yet.
	/// </summary>
	public interface IInterpretationModule
	{
	}
}
