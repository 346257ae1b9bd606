using System.Windows.Forms;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Interfaces.Common.Layers.UserInterface.BaseForm
{
	/// <summary>
	/// Context of a child form, which knows the UI of its parent form
	/// </summary>
	public interface IParentFormContext_Ufx : IParentFormContext
	{
		/// <summary>
		/// Method to init reference to UI_Core of the parent form
		/// </summary>
		/// <param name="i_oUICore">UI core of the parent form</param>
		void Ctor_Init(IUI_Core i_oUICore);

		/// <summary>
		/// Property to get the parent form
		/// </summary>
		Form p_oForm { get; }

		/// <summary>
		/// Method to tell the parent that its child closed
		/// </summary>
		/// <param name="i_oClosedChild">reference to closed child</param>
		void ChildFormClosed(IUI_Form i_oClosedChild);
	}
}
