namespace Zenmetor.AsyncNetworking
{
    public interface IRequest
    {
        void Execute();

        void Cancel();

        void Reset();

        RequestStatus status { get; }

        string failureCode { get; }

        string failureDetails { get; }
    }

    /// <summary>
    /// NotStarted is 0, so a default RequestStatus reads as not started.
    /// </summary>
    public enum RequestStatus
    {
        NotStarted = 0,
        Pending = 1,
        Success = 2,
        Failure = 3,
        Cancelled = 4,

        // The same statuses under Request's names, the full set with Cancelled that callers use,
        // and under the names that CompositeRequest uses.
        Created = NotStarted,
        InProgress = Pending,
        Failed = Failure,
        NOT_SENT = NotStarted,
        EXECUTING = Pending,
        SUCCESS = Success,
    }
}
