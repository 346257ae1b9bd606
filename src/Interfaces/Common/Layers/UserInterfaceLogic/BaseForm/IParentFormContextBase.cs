using Telviro.Interfaces.Common.Base.ExceptionInformation.Filter;
using Telviro.Interfaces.Common.Components.Messages;

namespace Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// Context that a child form gets from its parent
	/// </summary>
	public interface IParentFormContextBase
	{
		/// <summary>
		/// Property to get the exception filter
		/// </summary>
		IExceptionFilter p_oExceptionFilter { get; }

		/// <summary>
		/// Property to get the message channel
		/// </summary>
		IMessageChannel p_oMessageChannel { get; }
	}
}
