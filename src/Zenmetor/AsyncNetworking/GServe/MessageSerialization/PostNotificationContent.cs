/*
 * Content that posts notifications, carried as an array of Notification objects.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class PostNotificationContent
    {
        public Notification[] notifications { get { return _notifications; } set { _notifications = value; } }
        private Notification[] _notifications;
    }
}
