namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// Implements IUserIdentity Interface.
	/// Note regarding mutability: according to REST protocol guidelines User Identity
	/// should be an immutable object. This is not so in this case for simplicity
	/// because of anticipated frequent changes involving user properties. 
	/// </summary>
	public class UserIdentity : IUserIdentity
	{
		private string _uniqueGameNick;
		private string _password;
		private int _userId;
		private int _avatarId;
		
		public UserIdentity(string uniqueGameNick, string password, int userId, int avatarId)
		{
			_uniqueGameNick = uniqueGameNick;
			_password = password;
			_userId = userId;
			_avatarId = avatarId;
		}
		
		/// <summary>
		/// Without a password the identity stores an empty string rather than null.
		/// </summary>
		public UserIdentity(string uniqueGameNick, int userId, int avatarId)
		{
			_uniqueGameNick = uniqueGameNick;
			_password = "";
			_userId = userId;
			_avatarId = avatarId;
		}
	}
}
