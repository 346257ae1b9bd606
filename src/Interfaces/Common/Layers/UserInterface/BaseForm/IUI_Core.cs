using System.Windows.Forms;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Interfaces.Common.Layers.UserInterface.BaseForm
{
	/// <summary>
	/// UI class of a form, as the context of its child forms sees it
	/// </summary>
	public interface IUI_Core
	{
		/// <summary>
		/// Property to get the name of the form
		/// </summary>
		string p_sFormName { get; }

		/// <summary>
		/// Property to get the module code of the form
		/// </summary>
		string p_sModuleCode { get; }

		/// <summary>
		/// Property to get the UI instance id
		/// </summary>
		int p_nUIId { get; }

		/// <summary>
		/// Gets the UI form
		/// </summary>
		/// <returns>the UI form</returns>
		Form GetForm();

		/// <summary>
		/// Notifies the UI that its child form has been closed
		/// </summary>
		/// <param name="i_oClosedChild">the closed child</param>
		void ChildFormClosed(IUI_Form i_oClosedChild);
	}
}
