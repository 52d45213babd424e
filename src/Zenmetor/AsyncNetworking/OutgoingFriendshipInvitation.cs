/*
 * Pairs an invited user with the invitation data sent to them, both as public fields.
 */
namespace Zenmetor.AsyncNetworking
{
    public class OutgoingFriendshipInvitation
    {
        public IUserIdentity alien;
        public IFriendshipInvitationMessageData data;
    }
}
