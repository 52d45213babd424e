// Stands in for the GGN game network SDK's overlay; nothing is shown.
using System;

public static class GGN
{
	public static void Show()
	{
		Console.WriteLine("ggn: Show()");
	}
}
