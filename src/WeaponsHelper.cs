public class WeaponsHelper
{
	/// <summary>
	/// The kinds of part a weapon is upgraded with.
	/// </summary>
	public enum EPartType
	{
		Barrel,
		Scope,
		Stock,
		Magazine,
	}
}
