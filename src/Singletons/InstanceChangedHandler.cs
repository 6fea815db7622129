/*
 * Defines an assembly-internal event handler signature that takes a sender object and
 * ErrorDetailsEventArgs.
 */
namespace Singletons
{
	internal delegate void InstanceChangedHandler(object sender, ErrorDetailsEventArgs e);
}
