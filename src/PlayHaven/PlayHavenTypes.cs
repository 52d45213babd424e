/*
 * Callback signatures and enums for PlayHaven content requests. Most handlers take the int request
 * id, so a listener can tell which request an event belongs to.
 */
namespace PlayHaven
{
    public delegate void BadgeUpdateHandler(int requestId, string badge);

    public delegate void DidDisplayContentHandler(int requestId);

    public delegate void DismissHandler(int requestId, DismissType dismissType);

    /// <summary>
    /// Gives the cause of a dismissal; Unknown is 0, the value of an unset DismissType.
    /// </summary>
    public enum DismissType
    {
        Unknown = 0,
        PHPublisherContentUnitTriggeredDismiss = 1,
        PHPublisherNativeCloseButtonTriggeredDismiss = 2,
        PHPublisherApplicationBackgroundTriggeredDismiss = 3,
        PHPublisherNoContentTriggeredDismiss = 4,
    }

    public delegate void ErrorHandler(int requestId, Error error);

    public delegate void PurchasePresentedTriggerHandler(int requestId, Purchase purchase);

    /// <summary>
    /// How a presented purchase ended: bought, cancelled or failed.
    /// </summary>
    public enum PurchaseResolution
    {
        Buy = 0,
        Cancel = 1,
        Error = 2,
    }

    public delegate void RequestCompletedHandler(int requestId);

    public delegate void RewardTriggerHandler(int requestId, Reward reward);

    public delegate void SimpleDismissHandler();

    public delegate void SuccessHandler(int requestId);

    public delegate void WillDisplayContentHandler(int requestId);
}
