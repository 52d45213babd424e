namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class SendMessageRequest : Request, IRequest, ISendMessageRequest
    {
        private UserIdentity _executingUser;
        /// <summary>
        /// Friendship invitations use this same request type, as the factory's return type shows.
        /// </summary>
        private ClientMessage _clientMessage;
    }
}
