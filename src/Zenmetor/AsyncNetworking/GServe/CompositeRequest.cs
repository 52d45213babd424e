namespace Zenmetor.AsyncNetworking.GServe
{
    /// <summary>
    /// Base class for implementing composite <see cref="Request"/> types.
    /// See <see cref="http://en.wikipedia.org/wiki/Composite_pattern" /> for more information.
    /// </summary>
    public abstract class CompositeRequest : IRequest
    {
        protected CompositeRequest()
        {
            // Holds the null request object instead of null, so Cancel before Execute still has
            // something to call.
            _status = RequestStatus.NOT_SENT;
            _currentRequest = Request.NULL_REQUEST;
            _currentFinishRequestHandler = null;

            _failureCode = null;
            _failureDetails = null;
        }

        public RequestStatus status
        {
            get { return _status; }
            protected set { _status = value; }
        }

        /// <summary>
        /// Executes the root <see cref="Request"/>. This root <see cref="Request"/> should be contained/wrapped by
        /// the derived concrete <see cref="CompositeRequest"/>.
        /// </summary>
        public void Execute()
        {
            // Failure info is cleared on each Execute, so a re-run never shows stale errors.
            status = RequestStatus.EXECUTING;
            ResetFailureInfo();
            StartRequestSequence();
        }

        /// <summary>
        /// Executes a wrapped/child request.
        /// </summary>
        /// <param name="request">Request to be executed.</param>
        /// <param name="onFinish">Event callback to be send when the <see cref="request"/> has finished executing.</param>
        protected void WrapChildRequestExecution(Request request, Request.FinishRequestEventHandler onFinish)
        {
            _currentRequest = request;
            _currentFinishRequestHandler = onFinish;

            // since we are re-executing we need to reset its status
            // also, since we have setup our finish event handler, our finish event handler will get called when Execute finishes
            _currentRequest.Reset();

            // The handler is attached on every wrap. A child request that is wrapped again may
            // fire it more than once.
            _currentRequest.FinishRequest += FinishCurrentRequestEventHandler;
            _currentRequest.Execute(); // will copy over client state and record event(s)
        }

        /// <summary>
        /// The step that a subclass runs itself; it is the request that Cancel reaches. Setting
        /// null puts back the null request.
        /// </summary>
        protected Request NextRequest
        {
            get { return _currentRequest; }
            set { _currentRequest = value ?? Request.NULL_REQUEST; }
        }

        public void Cancel()
        {
            // Only the child that is running is cancelled; the composite's own status is left as
            // it is.
            _currentRequest.Cancel();
        }

        public void Reset()
        {
            status = RequestStatus.NOT_SENT;
            _currentRequest = Request.NULL_REQUEST;
            _currentFinishRequestHandler = null;

            ResetFailureInfo();
        }

        private void FinishCurrentRequestEventHandler()
        {
            // copy over the status, this is the "aggregation" pattern of composites
            status = _currentRequest.status;

            // On success the failure fields stay null from the earlier reset.
            if (status == RequestStatus.SUCCESS)
            {
            }
            else
            {
                // this is the "failure" case, something went wrong with the currently executed request
                failureCode = _currentRequest.failureCode;
                failureDetails = _currentRequest.failureDetails;
            }

            // The subclass callback runs after the status and failure info have been copied, so it
            // sees the aggregated state.
            _currentFinishRequestHandler();
        }

        /// <summary>
        /// Begins/starts this request execution sequence. A sequence
        /// is a series of records and events that will be sent to the server.
        /// </summary>
        public abstract void StartRequestSequence();

        private void ResetFailureInfo()
        {
            failureCode = null;
            failureDetails = null;
        }

        public string failureCode
        {
            get { return _failureCode; }
            protected set { _failureCode = value; }
        }

        public string failureDetails
        {
            get { return _failureDetails; }
            protected set { _failureDetails = value; }
        }

        private RequestStatus _status;
        private Request _currentRequest;
        private Request.FinishRequestEventHandler _currentFinishRequestHandler;

        private string _failureCode;
        private string _failureDetails;
    }
}
