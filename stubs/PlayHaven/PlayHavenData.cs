// Stand-in for the PlayHaven SDK's data types that its callbacks hand to the game (the game's
// src/PlayHaven/PlayHavenTypes.cs names them in its delegates).
namespace PlayHaven
{
	public class Error
	{
		public int code;
		public string description;
	}

	public class Purchase
	{
		public string productIdentifier;
		public int quantity;
		public string receipt;
	}

	public class Reward
	{
		public string name;
		public int quantity;
		public string receipt;
	}
}
