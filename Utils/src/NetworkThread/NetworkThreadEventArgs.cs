/*
 * Wraps one untyped message for MessageReceivedEventHandler; Message defaults to a new empty
 * object rather than null.
 */
namespace Utils.NetworkThread
{
    public class NetworkThreadEventArgs
    {
        private object vMessage = new object();

        public NetworkThreadEventArgs()
        {
        }

        public object Message
        {
            get
            {
                return this.vMessage;
            }
            set
            {
                this.vMessage = value;
            }
        }
    }
}
