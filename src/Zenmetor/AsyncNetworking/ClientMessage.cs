namespace Zenmetor.AsyncNetworking
{
    /// <summary>
    /// A message to one or more recipients with its data. Both properties can be read and set.
    /// </summary>
    public class ClientMessage
    {
        public IUserIdentity[] recipient { get { return _recipient; } set { _recipient = value; } }
        public IMessageData data { get { return _data; } set { _data = value; } }

        private IUserIdentity[] _recipient;
        private IMessageData _data;
    }
}
