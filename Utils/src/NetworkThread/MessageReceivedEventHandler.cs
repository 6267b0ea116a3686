/*
 * Delegate signature for handlers receiving a NetworkThreadEventArgs message.
 */
namespace Utils.NetworkThread
{
    public delegate void MessageReceivedEventHandler(object sender, NetworkThreadEventArgs e);
}
