/*
 * Test doubles stand in for a program built on the library. The message carries a text, the
 * channel records each text and returns a preset answer, and the filter turns an exception into
 * "place: message". CTestEngine logs its hooks and each served action and returns a settable
 * reply. CTestForm writes its own hooks into the engine's log and exposes protected members, and
 * CTestUI pairs a new engine with a new form under module "TEST". Test parallelization is disabled
 * because tests share static flags and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telviro.Common.CommonControls.Base;
using Telviro.Common.Layers.UserInterface.BaseForm;
using Telviro.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Base.ExceptionInformation.Filter;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Telviro.Tests
{
	/// <summary>
	/// What a program hands in and derives: a message, a channel and a filter that
	/// record what they get, and a form with its engine and UI class.
	/// </summary>
	public class CTestMessage : IMessage
	{
		public CTestMessage(string i_sText) { p_sText = i_sText; }
		public string p_sText { get; }
	}

	public class CTestChannel : IMessageChannel
	{
		public readonly List<string> m_lsShown = new List<string>();
		/// <summary>
		/// Tests set eCancel to check that the channel's answer is passed back unchanged.
		/// </summary>
		public EMessageResponse m_eAnswer = EMessageResponse.eOK;

		public EMessageResponse ShowMessage(IMessage i_oMessage)
		{
			m_lsShown.Add(i_oMessage.p_sText);
			return m_eAnswer;
		}
	}

	public class CTestFilter : IExceptionFilter
	{
		public IMessage HandleException(Exception i_oException, string i_sPlace, object i_oParam)
		{
			// Gives e.g. "UIG_BeforeRun: no data" for the place and message seen in the tests.
			return new CTestMessage(i_sPlace + ": " + i_oException.Message);
		}
	}

	public class CTestCommonControl : UserControl, ICommonControl
	{
		public IMessageChannel m_oChannel;
		/// <summary>
		/// The library hands its channel over here; the tree test checks the root channel arrives.
		/// </summary>
		public void RegisterMessgageChannel(IMessageChannel i_oMessageChannel) { m_oChannel = i_oMessageChannel; }
	}

	public class CTestEngine : CUIL_BaseForm
	{
		public readonly List<string> m_lsLog = new List<string>();
		/// <summary>
		/// Kept in serving order so tests can check ids, element ids, params, sender and event
		/// args.
		/// </summary>
		public readonly List<CUIF_ActionParams> m_loServed = new List<CUIF_ActionParams>();
		public CUIF_BaseForm m_oInterface;
		/// <summary>
		/// null lets actions and closing go ahead; a message refuses them and is shown through the
		/// channel.
		/// </summary>
		public IMessage m_oReply;
		public bool m_bDisposed;

		public override void AfterConstruction(CUIF_InterfaceCore i_oInterface)
		{
			// Kept as the concrete CUIF_BaseForm so tests can call CreateParentContext and the
			// IUIF_BaseForm members.
			m_oInterface = (CUIF_BaseForm) i_oInterface;
			m_lsLog.Add("engine.AfterConstruction");
		}
		public override void BeforeConfiguration(CUIF_InterfaceCore i_oInterface) { m_lsLog.Add("engine.BeforeConfiguration"); }
		public override void Configuration(CUIF_InterfaceCore i_oInterface) { m_lsLog.Add("engine.Configuration"); }
		public override void Initialization(CUIF_InterfaceCore i_oInterface) { m_lsLog.Add("engine.Initialization"); }
		public override void BeforeShow(CUIF_InterfaceCore i_oInterface) { m_lsLog.Add("engine.BeforeShow"); }

		public override IMessage Serve(CUIF_ActionParams i_oActionParams, CUIF_InterfaceCore i_oInterface)
		{
			m_loServed.Add(i_oActionParams);
			return m_oReply;
		}

		/// <summary>
		/// Only records the call, so tests can assert when the engine is disposed.
		/// </summary>
		public override void Dispose() { m_bDisposed = true; }
	}

	public class CTestForm : CUIG_BaseForm
	{
		/// <summary>
		/// Taken from the engine, so form and engine hooks land in one ordered log.
		/// </summary>
		public readonly List<string> m_lsLog;
		public IMessage m_oStopMessage;
		public bool m_bThrow, m_bCloseAtOnce;
		public DialogResult m_eCloseWith, m_eShowResult;
		public DialogResult? m_eAfterShow;
		public EWindowCloseReason m_eCloseReason = EWindowCloseReason.eAppExit;
		/// <summary>
		/// Holds lblInner, the control that ForEachControl visits but FindControlByName does not
		/// reach.
		/// </summary>
		public readonly CTestCommonControl m_oCommonControl = new CTestCommonControl { Name = "ccList" };

		public CTestForm(IParentFormContextBase i_oParentContext, CTestEngine i_oEngine) : base(i_oParentContext)
		{
			m_lsLog = i_oEngine.m_lsLog;
			// Pairs this form with the engine and a new interface object that the engine later
			// receives.
			Ctor_RegisterEngine(i_oEngine, new CUIF_BaseForm());
			// Tree built here: pnl holds txtName, and ccList holds lblInner.
			Panel oPanel = new Panel { Name = "pnl" };
			oPanel.Controls.Add(new TextBox { Name = "txtName" });
			m_oCommonControl.Controls.Add(new Label { Name = "lblInner" });
			Controls.Add(oPanel);
			Controls.Add(m_oCommonControl);
		}

		protected override void AfterConstruction()
		{
			m_lsLog.Add("form.AfterConstruction");
			// The test sets this flag after construction, so it relies on AfterConstruction
			// running when Show builds the form.
			if (m_bCloseAtOnce)
				CloseOnFirstVisibility();
		}
		protected override void BeforeConfiguration() { m_lsLog.Add("form.BeforeConfiguration"); }
		protected override IMessage BeforeConfiguration_AdditionalMessageCheck() { return m_oStopMessage; }
		protected override void Configuration()
		{
			// Keeps the base configuration before logging.
			base.Configuration();
			m_lsLog.Add("form.Configuration");
		}
		protected override void Initialization()
		{
			m_lsLog.Add("form.Initialization");
			if (m_bThrow)
				throw new InvalidOperationException("no data");
			// Reached only when no exception is thrown, so a failed build never sets output data.
			SetOutputData("out:" + p_oInputData);
		}
		protected override void BeforeShow() { m_lsLog.Add("form.BeforeShow"); }

		protected override void OnFirstVisibilityChange(object i_oSender, EventArgs i_oArgs)
		{
			if (m_eCloseWith != DialogResult.None)
				BeginInvoke(new Action(() => DialogResult = m_eCloseWith));
		}
		protected override DialogResult AfterShow(DialogResult i_eResult)
		{
			m_eShowResult = i_eResult;
			// null keeps the library's result; a set value replaces it.
			return m_eAfterShow ?? i_eResult;
		}
		protected override EWindowCloseReason GetWindowCloseReason() { return m_eCloseReason; }

		public bool ServeAll(object i_oSender, EventArgs i_oArgs)
		{
			// Single & evaluates all four calls even after one fails, and the result is true only
			// if all succeed.
			return Serve(i_oSender, i_oArgs, 1) & Serve(i_oSender, i_oArgs, 2, "p2")
				& Serve(i_oSender, "el3", i_oArgs, 3) & Serve(i_oSender, "el4", i_oArgs, 4, "p4");
		}
		public void RegisterKey(Keys i_eKey, DCommandKeyEventHandler i_delAction) { Ctor_RegisterCommandKeyAction((int) i_eKey, i_delAction); }
		public bool PressKey(Keys i_eKey)
		{
			// An empty Message is enough, since only the key value is looked at by the registered
			// actions.
			Message oMessage = new Message();
			return ProcessCmdKey(ref oMessage, i_eKey);
		}
		public Control Find(string i_sName) { return FindControlByName(i_sName); }
		public void Visit(DForEachControlAction i_delFunction) { ForEachControl(i_delFunction); }
		public void Visit(DForEachControlAction_Param i_delFunction, object i_oObject) { ForEachControl_Param(i_delFunction, i_oObject); }
		public void WriteTimeLine(string i_sText) { Debug_WriteTimeLine(i_sText); }
	}

	public class CTestUI : CUI_Base
	{
		public readonly CTestEngine m_oEngine = new CTestEngine();
		public readonly CTestForm m_oForm;

		public CTestUI(IParentFormContextBase i_oParentContext) : base(i_oParentContext, "TEST")
		{
			m_oForm = new CTestForm(i_oParentContext, m_oEngine);
			Ctor_RegisterForm(m_oForm);
		}

		/// <summary>
		/// Exposes ShowInternal, true when the form was built and shown, with the channel's answer
		/// or dialog result as the response.
		/// </summary>
		public bool Show(bool i_bShowDialog, out EMessageResponse o_eResponse) { return ShowInternal(i_bShowDialog, out o_eResponse); }
		/// <summary>
		/// false keeps the form and engine alive after ShowDialog returns.
		/// </summary>
		public void KeepAfterDialog() { Ctor_DisposeAfterShowDialogEnds(false); }
		public void Input(object i_oInputData) { SetInputData(i_oInputData); }
	}
}
