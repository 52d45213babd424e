using System;
using System.IO;
using System.Net;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;
using Zenmetor.Burstly.Internal;
using LitJson;

namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// Base request class.
	/// </summary>
	public abstract partial class Request : IRequest
	{
		/// <summary>
		/// Handler type for FinishRequest; it carries no arguments, so subscribers read the
		/// request's status afterwards.
		/// </summary>
		public delegate void FinishRequestEventHandler();
		
		#region Constants
		public const string GENERAL_FAILURE_CODE_STRING = "GSERVE_GENERAL_REQUEST_ERROR";
		public const string CANCELLED_REQUEST_STRING = "GSERVE_REQUEST_CANCELLED";
		
		/// <summary>
		/// A request that is never executed: composites hold it while no child runs, so Cancel
		/// always has something to call.
		/// </summary>
		public static readonly Request NULL_REQUEST = new NullRequest();
		#endregion
		
		#region Status fields
		private RequestStatus _status;
		private string _failureCode;
		private string _failureDetails;
		#endregion
		
		#region Helper fields
		private GServeAsyncNetworking _networkingInstance;
		private Uri _currentUri;
		private WebClient _webClient;
		private bool _requestCancelled = false;
		#endregion
		
        #region Event fields
		/// <summary>
		/// This event will be fired when a request finishes execution (succeeds or fails).
		/// Subscribing to this event can be used to determine when a remote request
		/// finishes execution after calling the Execute method.
		/// </summary>
		public FinishRequestEventHandler FinishRequest;
		#endregion
		
		protected abstract int messageProtocolVersion
		{
			get;
		}
		
		protected abstract string serverUrlSuffix
		{
			get;
		}
		
		/// <summary>
		/// The message that Execute sends, built when it is sent.
		/// </summary>
		protected abstract Message message
		{
			get;
		}
		
		/// <summary>
		/// Reads a response of this request's protocol version and ends the request (sets its
		/// status), or starts its next step.
		/// </summary>
		protected abstract void handleResponse(ResponseMessage message);
	
		public Request(GServeAsyncNetworking networkingInstance)
		{
			_networkingInstance = networkingInstance;
			_status = RequestStatus.Created;
		}
		
		#region Request control methods
		public RequestStatus status
		{
			get
			{
				return _status;
			}
			protected set
			{			
				AppLogger.debug(this, "Request changed status to " + value.ToString(), LoggerSingleton.Level.Full);
				_status = value;
				
				if(_status == RequestStatus.Failed)
				{
					AppLogger.debug(this, "Request finished with error code: " +
						_failureCode + " and error message:" + _failureDetails, LoggerSingleton.Level.Full);
				}
				
				if((_status == RequestStatus.Success || _status == RequestStatus.Failed || _status == RequestStatus.Cancelled)
					&& FinishRequest != null)
				{
					FinishRequest();
				}
			}
		}
		
		public string failureCode
		{
			get { return _failureCode; }
		}
		
		public string failureDetails
		{
			get { return _failureDetails; }
		}
		
		/// <summary>
		/// Cancels execution of this request.
		/// </summary>
		public void Cancel()
		{
			// A running upload is stopped through the WebClient. In any other state only a flag is
			// set, which FailedWithException later reads to report Cancelled instead of Failed.
			if(_status == RequestStatus.InProgress)
			{
                AppLogger.debug(this, "Canceling request", LoggerSingleton.Level.Disabled);
				_currentUri = null;
				_webClient.CancelAsync();
			}
			else
			{
                AppLogger.debug(this, "Want to cancel request, but it is not currently running - setting flag", LoggerSingleton.Level.Disabled);
				_requestCancelled = true;
			}
		}
		
		/// <summary>
		/// Resets the request. You can call Execute() again to repeat. Do not Reset while in progress.
		/// </summary>
		public void Reset()
		{
			// This is a no-op while InProgress, so the running WebClient and its handler stay
			// attached.
			if (this._status == RequestStatus.InProgress)
				return;
			
			this._webClient = null;
			// The status is set through the property so the change is logged. Failure info is then
			// cleared to empty strings, not null.
			this.status = RequestStatus.Created;
			
			ResetFailureInfo();
		}
		
		/// <summary>
		/// Begins the message exchange sequence: uploads the request and downloads the response data.
		/// </summary>
		public void Execute()
		{
			// Execute only runs from Created and returns silently otherwise, so a finished request
			// must be Reset before it can be repeated.
			switch(_status)
			{
				case RequestStatus.Created:
					break;
				default:
					return;
			}
			
			// InProgress is set before any work, so a second Execute returns at the switch.
			// Serialization or URI errors below end in FailedWithException.
			this.status = RequestStatus.InProgress;
			try 
			{
				RequestMessageJSONWrapper messageJSONWrapper = new RequestMessageJSONWrapper(this.message);
				string requestString = JsonMapper.ToJson(messageJSONWrapper);
				
				AppLogger.debug(this, "Creating request with message: " + requestString, LoggerSingleton.Level.Info);
				
				this._webClient = new WebClient();
				
				// The suffix is appended to baseURL with no separator added, so one of them must
				// carry any needed slash.
				_currentUri = new Uri(_networkingInstance.baseURL + this.serverUrlSuffix);
				this._webClient.UploadStringCompleted += UploadMessageEventHandler;
				this._webClient.UploadStringAsync(_currentUri, requestString);
			}
			catch (Exception e)
			{
				FailedWithException(e);
			}
		}
		
		private void UploadMessageEventHandler(object sender, UploadStringCompletedEventArgs e)
		{			
			// An upload error may still come with a JSON reply. If it parses and has a message, it
			// is handled like a normal response. A cancelled upload reports the abort as its error
			// too, so it is left to the cancellation check below.
			if (e.Error != null && !e.Cancelled)
			{
                bool parsed = false;

                // Try and deal with uploaded string being error JSON object
                ResponseMessageJSONWrapper wrapper = null;
                try
                {
                    // The reply of a failed upload is read from the error's response, as Result throws.
                    wrapper = JsonMapper.ToObject<ResponseMessageJSONWrapper>(new StreamReader(((WebException)e.Error).Response.GetResponseStream()).ReadToEnd());
                    // A reply without a message is recorded as a failure below.
                    parsed = wrapper.message != null;
                }
                catch (Exception) { }

                if (wrapper != null && wrapper.message != null)
                {                   
                    handleResponse(wrapper.message);
                    parsed = true;
                    _networkingInstance.ResponseReceived(wrapper.message);
                }

                // Document other errors as general errors
                if (!parsed)
                {
                    FailedWithError(GENERAL_FAILURE_CODE_STRING, e.Error != null? e.Error.ToString() : "unknown error");
                }
			}
			else
			{
				// Reached with no error, or with the abort error of a cancelled upload.
				if (e.Cancelled)
				{
					this.status = RequestStatus.Cancelled;
				}
				else
				{
					try 
					{
						
						//check the version of the message protocol
						int messageProtocolV = JsonMapper.ToObject<ResponseMessage>(e.Result).messageProtocolVersion;
						
						//if we dont support this format of messages, discard it
						if(messageProtocolV == this.messageProtocolVersion)
						{
							AppLogger.debug(this, "Processing response message: " + e.Result, LoggerSingleton.Level.Info);
							
							ResponseMessageJSONWrapper wrapper = JsonMapper.ToObject<ResponseMessageJSONWrapper>(e.Result);
							handleResponse(wrapper.message);
							
							_networkingInstance.ResponseReceived(wrapper.message);
						}
						else
						{
							AppLogger.debug(this, "Discarding response message: unsuported message version (" + messageProtocolV + ")", LoggerSingleton.Level.Info);
							// A version mismatch ends as Success with nothing handled, not as
							// Failed.
							this.status = RequestStatus.Success;
						}
					}
					catch (Exception exception)
					{
						FailedWithException(exception);
					}
				}		
			}
		}
		
		protected void FailedWithException(Exception e)
		{
			if(_requestCancelled)
			{
				AppLogger.debug(this, "Request failed with exception " + e.Message + ", but have been cancelled", LoggerSingleton.Level.Disabled);
				this.status = RequestStatus.Cancelled;
			}
			else
			{
				FailedWithError(GENERAL_FAILURE_CODE_STRING, e.ToString());
			}
		}
		
		/// <summary>
		/// Code and details are stored before the status changes, because the status setter logs
		/// them when the status becomes Failed.
		/// </summary>
		protected void FailedWithError(string message, string details)
		{
			AppLogger.debug(this, "Request failed with error " + message + ":" + details, LoggerSingleton.Level.Error);
			
			this._failureCode = message;
			this._failureDetails = details;
			this.status = RequestStatus.Failed;
		}
		
		private void ResetFailureInfo()
		{
			this._failureCode = "";
			this._failureDetails = "";
		}
		
		/// <summary>
		/// Ends the request as failed with the error that the response carries, if it carries one.
		/// </summary>
		protected bool FailedWithResponseError(ResponseMessage message)
		{
			if(message.content == null || message.content.error == null)
				return false;
			FailedWithError(message.content.error, message.content.details);
			return true;
		}
		
		/// <summary>
		/// A message of this request's protocol version from executingUser, acting on alien's data
		/// when alien is not null.
		/// </summary>
		protected Message CreateMessage(UserIdentity executingUser, UserIdentity alien, object content)
		{
			return _networkingInstance.CreateMessage(executingUser, alien, messageProtocolVersion, content);
		}
		
		/// <summary>
		/// Sends the next step of a request of several steps, from its handleResponse.
		/// </summary>
		protected void ExecuteNextStep()
		{
			this.status = RequestStatus.Created;
			Execute();
		}
		#endregion
		
		#region Json wrapper classes for serializer
		
		/// <summary>
		/// These wrappers give the JSON a top-level "message" property in both directions.
		/// </summary>
		private class RequestMessageJSONWrapper
		{
			public Message message;
			
			public RequestMessageJSONWrapper(Message message)
			{
				this.message = message;
			}
		}
		
		private class ResponseMessageJSONWrapper
		{
			public ResponseMessage message;
			
			public ResponseMessageJSONWrapper(ResponseMessage message)
			{
				this.message = message;
			}
			
			/// <summary>
			/// LitJSON's ToObject needs this parameterless constructor.
			/// </summary>
			public ResponseMessageJSONWrapper() : this(null) { }
		}
		
		#endregion
		
		private class NullRequest : Request
		{
			public NullRequest() : base(null) { }
			protected override int messageProtocolVersion { get { return 0; } }
			protected override string serverUrlSuffix { get { return ""; } }
			protected override Message message { get { return null; } }
			protected override void handleResponse(ResponseMessage message) { }
		}
	}
}
