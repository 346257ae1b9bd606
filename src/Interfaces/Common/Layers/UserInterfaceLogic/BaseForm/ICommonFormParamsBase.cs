using Telviro.Interfaces.Common.Base.ExceptionInformation.Filter;
using Telviro.Interfaces.Common.Base.Utils;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Interfaces.Common.Layers.DataLayer.Base;

namespace Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// Services of the application, which the program hands in for all forms
	/// </summary>
	public interface ICommonFormParamsBase
	{
		/// <summary>
		/// Property to get the application log (may be null)
		/// </summary>
		IApplicationLogCore p_oApplicationLogCore { get; }

		/// <summary>
		/// Property to get the message channel
		/// </summary>
		IMessageChannel p_oMessageChannel { get; }

		/// <summary>
		/// Property to get the exception filter
		/// </summary>
		IExceptionFilter p_oExceptionFilter { get; }

		/// <summary>
		/// Property to get the database (may be null)
		/// </summary>
		IDatabase p_oDatabase { get; }

		/// <summary>
		/// Property to get if the database is multi-language
		/// </summary>
		bool p_bMultiLanguageDB { get; }
	}
}
