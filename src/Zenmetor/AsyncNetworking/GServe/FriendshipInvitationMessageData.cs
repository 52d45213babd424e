/*
 * Invitation message data that holds only the text given to its constructor, with no setter.
 */
namespace Zenmetor.AsyncNetworking.GServe
{
    public class FriendshipInvitationMessageData : IMessageData, IFriendshipInvitationMessageData
    {
		public FriendshipInvitationMessageData(string text)
		{
			_text = text;
		}

		public string text { get { return _text; } }

		private string _text;
    }
}
