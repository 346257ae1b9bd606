using System;
using System.Windows.Forms;
using Telviro.Common.Layers.UserInterface.BaseForm;
using Telviro.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Example
{
	/// <summary>
	/// Events of the main form, served by its engine
	/// </summary>
	public enum EMainAction
	{
		eAdd = 1,
		eOpen = 2
	}


	/// <summary>
	/// UI class of the main form: shows it as a dialog, the program's main loop
	/// </summary>
	public class CUI_Main : CUI_Base
	{
		public CUI_Main(IParentFormContextBase i_oParentContext)
			: base(i_oParentContext, "EXAMPLE")
		{
			Ctor_RegisterForm(new CUIG_Main(i_oParentContext));
		}

		public void Run()
		{
			ShowInternal(true, out _);
		}
	}


	/// <summary>
	/// Main form: a text box, an "Add" and an "Open" button and a list
	/// </summary>
	public class CUIG_Main : CUIG_BaseForm
	{
		public CUIG_Main(IParentFormContextBase i_oParentContext)
			: base(i_oParentContext)
		{
			Ctor_RegisterEngine(new CUIL_Main(), new CUIF_Main());
			Name = "CUIG_Main";
			Text = "Example";
			TextBox oText = new TextBox { Name = "txtText", Bounds = new System.Drawing.Rectangle(10, 10, 160, 20) };
			Button oAdd = new Button { Name = "btnAdd", Text = "Add", Bounds = new System.Drawing.Rectangle(180, 10, 50, 23) };
			Button oOpen = new Button { Name = "btnOpen", Text = "Open", Bounds = new System.Drawing.Rectangle(235, 10, 50, 23) };
			ListBox oList = new ListBox { Name = "lstItems", Bounds = new System.Drawing.Rectangle(10, 40, 275, 220) };
			oAdd.Click += (i_oSender, i_oArgs) => Serve(i_oSender, i_oArgs, (int) EMainAction.eAdd);
			oOpen.Click += (i_oSender, i_oArgs) => Serve(i_oSender, i_oArgs, (int) EMainAction.eOpen);
			Controls.AddRange(new Control[] { oText, oAdd, oOpen, oList });
		}
	}


	/// <summary>
	/// Engine of the main form: adds the text to the list, opens a child form,
	/// and reports the child's closing
	/// </summary>
	public class CUIL_Main : CUIL_BaseForm
	{
		public override IMessage Serve(CUIF_ActionParams i_oActionParams, CUIF_InterfaceCore i_oInterface)
		{
			CUIF_Main oView = (CUIF_Main) i_oInterface;
			switch (i_oActionParams.p_nMessageId)
			{
				case (int) EMainAction.eAdd:
					if (oView.p_sText.Length == 0)
						return new CMessage("Type a text to add.");
					oView.AddLine(oView.p_sText);
					break;
				case (int) EMainAction.eOpen:
					new CUI_Child(oView.CreateParentContext()).Run();
					break;
				case -2:
					oView.AddLine("Child form closed");
					break;
			}
			return null;
		}
	}


	/// <summary>
	/// Engine's view of the main form
	/// </summary>
	public class CUIF_Main : CUIF_BaseForm
	{
		public string p_sText
		{
			get { return FindControlByName("txtText").Text; }
		}

		public void AddLine(string i_sLine)
		{
			((ListBox) FindControlByName("lstItems")).Items.Add(i_sLine);
		}
	}
}
