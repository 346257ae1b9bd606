using Telviro.Interfaces.Common.Base.Utils;

namespace Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// Context that a child form gets from its parent, with the params of the application
	/// </summary>
	public interface IParentFormContext : IParentFormContextBase
	{
		/// <summary>
		/// Property to get the params of the application
		/// </summary>
		ICommonFormParamsBase p_oCommonFormParams { get; }

		/// <summary>
		/// Property to get if the parent window is MDI
		/// </summary>
		bool p_bParentIsMDI { get; }

		/// <summary>
		/// Property to get the application log (may be null)
		/// </summary>
		IApplicationLogCore p_oApplicationLogCore { get; }
	}
}
