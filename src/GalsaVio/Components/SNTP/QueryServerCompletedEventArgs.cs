/*
 * Event data for a finished time server query: the returned SNTPData, its ErrorData, whether the
 * local clock was updated, and whether the query succeeded. The constructor and setters are
 * internal, so code outside this assembly can only read it.
 */
using System;

namespace GalsaVio.Components.SNTP
{
	/// <summary>
	/// Result of a time server query.
	/// </summary>
	public class QueryServerCompletedEventArgs : EventArgs
	{
		private SNTPData _data;
		private ErrorData _errorData;
		private bool _localDateTimeUpdated;
		private bool _succeeded;
		
		internal QueryServerCompletedEventArgs()
		{
		}
		
		public SNTPData Data
		{
			get { return _data; }
			internal set { _data = value; }
		}
		
		public ErrorData ErrorData
		{
			get { return _errorData; }
			internal set { _errorData = value; }
		}
		
		public bool LocalDateTimeUpdated
		{
			get { return _localDateTimeUpdated; }
			internal set { _localDateTimeUpdated = value; }
		}
		
		public bool Succeeded
		{
			get { return _succeeded; }
			internal set { _succeeded = value; }
		}
	}
}
