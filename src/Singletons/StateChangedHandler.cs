/*
 * Declares an assembly-internal callback signature taking a sender and
 * OperationCompletedEventArgs.
 */
namespace Singletons {
    internal delegate void StateChangedHandler(object sender, OperationCompletedEventArgs e);
}
