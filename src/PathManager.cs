/// <summary>
/// Maps an asset path to the path it is loaded from; the assets sit where the code names them.
/// </summary>
public static class PathManager
{
	public static string DoPathConversion(string path)
	{
		return path;
	}
}
