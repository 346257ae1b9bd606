using System;

namespace Telviro.Common.Base.ExceptionInformation.Filter
{
	/// <summary>
	/// Exception thrown when a required object of the framework is missing
	/// </summary>
	public class CNullReferenceException : NullReferenceException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="i_sMessage">description of the missing object</param>
		public CNullReferenceException(string i_sMessage)
			: base(i_sMessage)
		{
		}
	}
}
