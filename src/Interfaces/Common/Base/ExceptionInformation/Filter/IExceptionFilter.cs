using System;
using Telviro.Interfaces.Common.Components.Messages;

namespace Telviro.Interfaces.Common.Base.ExceptionInformation.Filter
{
	/// <summary>
	/// Turns an exception into a message for the user, handed in by the program
	/// </summary>
	public interface IExceptionFilter
	{
		/// <summary>
		/// Handles the exception
		/// </summary>
		/// <param name="i_oException">exception caught</param>
		/// <param name="i_sPlace">where it was caught</param>
		/// <param name="i_oParam">additional data</param>
		/// <returns>message to show</returns>
		IMessage HandleException(Exception i_oException, string i_sPlace, object i_oParam);
	}
}
