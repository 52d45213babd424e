/*
 * Holds a checker size constant and a static Action method whose body is empty.
 */
using UnityEngine;

public class TextureCleaner
{
    private const int CHECKER_SIZE = 2;
    public TextureCleaner()
    {
    }

    public static void Action()
    {
    }
}
