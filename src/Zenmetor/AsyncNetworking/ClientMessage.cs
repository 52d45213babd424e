namespace Zenmetor.AsyncNetworking
{
    /// <summary>
    /// A message to one or more recipients with its data. Both properties can only be set.
    /// </summary>
    public class ClientMessage
    {
        public IUserIdentity[] recipient { set { _recipient = value; } }
        public IMessageData data { set { _data = value; } }

        private IUserIdentity[] _recipient;
        private IMessageData _data;
    }
}
