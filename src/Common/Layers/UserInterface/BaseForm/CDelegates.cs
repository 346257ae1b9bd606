using System.Windows.Forms;

namespace Telviro.Common.Layers.UserInterface.BaseForm
{
	/// <summary>
	/// Method to perform an action on each control
	/// </summary>
	/// <param name="i_oControl">iterated control</param>
	/// <returns>if true, do not iterate through the control subcontrols</returns>
	public delegate bool DForEachControlAction(Control i_oControl);

	/// <summary>
	/// Method to perform an action on each control
	/// </summary>
	/// <param name="i_oControl">iterated control</param>
	/// <param name="i_oObject">helper data, required by caller form</param>
	/// <returns>if true, do not iterate through the control subcontrols</returns>
	public delegate bool DForEachControlAction_Param(Control i_oControl, object i_oObject);

	/// <summary>
	/// Method to evaluate a CommandKeyEvent
	/// </summary>
	/// <returns>false, if event should not be executed; true otherwise</returns>
	public delegate bool DCommandKeyEventHandler();
}
