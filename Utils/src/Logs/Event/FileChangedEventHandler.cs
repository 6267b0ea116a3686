/*
 * Delegate signature for handlers receiving a sender and FileChangedEventArgs.
 */
namespace Utils.Logs.Event
{
    public delegate void FileChangedEventHandler(object sender, FileChangedEventArgs e);
}
