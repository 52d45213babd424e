/*
 * Two bool checks implemented natively in the app binary ("__Internal"), with a string key named
 * after each result.
 */
using System.Runtime.InteropServices;

public static class Integrity
{
    public const string KEY_IS_JAILBROKEN = "KEY_IS_JAILBROKEN";
    public const string KEY_IS_ENCRYPTED = "KEY_IS_ENCRYPTED";

    [DllImport("__Internal", EntryPoint = "IsJailbroken")]
    public static extern bool IsJailbroken();

    [DllImport("__Internal", EntryPoint = "IsEncrypted")]
    public static extern bool IsEncrypted();
}
