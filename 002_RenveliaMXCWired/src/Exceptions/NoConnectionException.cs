/*
 * Exception type for operations attempted without a connection, with the three standard Exception
 * constructors.
 */
namespace Renvelia.MXC.Wired.Exceptions
{
	public class NoConnectionException : Exception
	{
		public NoConnectionException()
		{
		}

		public NoConnectionException(string message) : base(message)
		{
		}

		public NoConnectionException(string? message, Exception? innerException) : base(message, innerException)
		{
		}
	}
}
