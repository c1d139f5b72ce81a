using System;

namespace MelteBex.Components.Licensing.RLM
{
	/// <summary> Wrapper for the status message provided by RLM </summary>
	public class RmlStatus
	{
		/// <summary> Status entry - will be zero if everything is okay </summary>
		public int Code
		{
			get
			{
				return code;
			}
			private set
			{
				code = value;
			}
		}
		private int code;

		/// <summary> Error message from RLM. Length is always below 256 because of RLM limitation. </summary>
		public String Message
		{
			get
			{
				return message;
			}
			private set
			{
				message = value;
			}
		}
		/// <summary>
		/// Starts as an empty string, so Message is not null before SetCode is first called.
		/// </summary>
		private String message = "";

        /// <summary> Set the error code to the status - uses RLM lib functions to resolve the message </summary>
        /// <param name="code"> code to lookup </param>
        public void SetCode(int code)
		{
			// Code must be set before the lookup, because the message is resolved from this.Code
			// rather than from the parameter.
			this.Code = code;
			this.Message = LicenseManager.GetErrorMessage(this.Code, "");
		}
	}
}
