namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class DismissMessagesRequest : Request, IRequest, IDismissMessagesRequest
    {
        private UserIdentity _executingUser;
        /// <summary>
        /// Holds the concrete ServerMessage type rather than the IServerMessage that the factory
        /// accepts.
        /// </summary>
        private ServerMessage[] _messages;
    }
}
