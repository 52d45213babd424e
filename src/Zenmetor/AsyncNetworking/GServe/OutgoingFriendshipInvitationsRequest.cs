namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class OutgoingFriendshipInvitationsRequest : Request, IRequest, IOutgoingFriendshipInvitationsRequest
    {
        private UserIdentity _executingUser;
        /// <summary>
        /// Needs only the executing user; the result is an array of invitations.
        /// </summary>
        private OutgoingFriendshipInvitation[] _invitations;
    }
}
