namespace Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// UI of a form, as its parent sees the closed child
	/// </summary>
	public interface IUI_Form
	{
	}
}
