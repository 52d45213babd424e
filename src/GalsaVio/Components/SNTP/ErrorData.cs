/*
 * Holds the outcome of a time server query: whether it failed, its error text and any exception.
 * Only code in this assembly can build one, and all setters are private, so it is read-only after
 * construction.
 */
using System;

namespace GalsaVio.Components.SNTP
{
	/// <summary>
	/// Error information about a time server query.
	/// </summary>
	public class ErrorData
	{
		private bool _error;
		private string _errorText;
		private Exception _exception;
		
		internal ErrorData(string errorText)
		{
			Error = true;
			ErrorText = errorText;
		}
		
		internal ErrorData(Exception exception)
		{
			Error = true;
			// A null exception gives an empty text, not a null one.
			ErrorText = exception != null ? exception.Message : string.Empty;
			Exception = exception;
		}
		
		internal ErrorData()
		{
			Error = false;
			ErrorText = string.Empty;
		}
		
		public bool Error
		{
			get { return _error; }
			private set { _error = value; }
		}
		
		public string ErrorText
		{
			get { return _errorText; }
			private set { _errorText = value; }
		}
		
		public Exception Exception
		{
			get { return _exception; }
			private set { _exception = value; }
		}
	}
}
