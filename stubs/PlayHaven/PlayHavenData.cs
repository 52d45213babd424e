// Stand-in for the PlayHaven SDK's data types that its callbacks hand to the game (the game's
// src/PlayHaven/PlayHavenTypes.cs names them in its delegates).
namespace PlayHaven
{
	public class Error
	{
	}

	public class Purchase
	{
	}

	public class Reward
	{
	}
}
