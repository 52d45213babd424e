namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Has no fields, so it carries no data.
    /// </summary>
    public class AddScoresContent
    {
    }
}
