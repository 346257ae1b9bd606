using System.Windows.Forms;
using Telviro.Common.Layers.UserInterface.BaseForm;
using Telviro.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Example
{
	/// <summary>
	/// UI class of the child form: shows it modeless
	/// </summary>
	public class CUI_Child : CUI_Base
	{
		public CUI_Child(IParentFormContextBase i_oParentContext)
			: base(i_oParentContext, "EXAMPLE")
		{
			Ctor_RegisterForm(new CUIG_Child(i_oParentContext));
		}

		public void Run()
		{
			ShowInternal(false, out _);
		}
	}


	/// <summary>
	/// Child form, with a label
	/// </summary>
	public class CUIG_Child : CUIG_BaseForm
	{
		public CUIG_Child(IParentFormContextBase i_oParentContext)
			: base(i_oParentContext)
		{
			Ctor_RegisterEngine(new CUIL_Child(), new CUIF_Child());
			Name = "CUIG_Child";
			Text = "Child";
			Controls.Add(new Label { Text = "Close me", Bounds = new System.Drawing.Rectangle(10, 10, 200, 20) });
		}
	}


	/// <summary>
	/// Engine of the child form
	/// </summary>
	public class CUIL_Child : CUIL_BaseForm
	{
	}


	/// <summary>
	/// Engine's view of the child form
	/// </summary>
	public class CUIF_Child : CUIF_BaseForm
	{
	}
}
