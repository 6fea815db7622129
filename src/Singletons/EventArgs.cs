/*
 * Two event-argument types that carry no data beyond System.EventArgs.
 */
namespace Singletons
{
	internal class ErrorDetailsEventArgs : System.EventArgs
	{
	}

	internal class OperationCompletedEventArgs : System.EventArgs
	{
	}
}
