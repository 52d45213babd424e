/// <summary>
/// Names of the scene's layers.
/// </summary>
public static class Environment
{
	public const string LayerEnemies = "Enemies";
}
