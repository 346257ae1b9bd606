/*
 * Exercises the base-form library through the test doubles. Each test builds a CTestUI on the
 * shared root context, with its recording channel and text-producing filter, then drives it
 * through Show, Serve, Close, keys, cursor or control-tree calls. It then checks the engine's log
 * and served actions, the texts the channel received, and the form's state. xUnit builds a new
 * instance per test, so the channel and params are fresh each time, but the static maximize flag
 * and open WinForms forms are process-wide, which is why Dispose resets and disposes them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telviro.Common.Layers.UserInterface.BaseForm;
using Telviro.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Interfaces.Common.Layers.UserInterface.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;
using Xunit;

namespace Telviro.Tests
{
	/// <summary>
	/// What the library does for a program that builds its forms on it, with the branches it rests on
	/// </summary>
	public class CBaseFormTests : IDisposable
	{
		/// <summary>
		/// Collects every message text the library routes to the user, so tests can compare it with
		/// the texts they expect.
		/// </summary>
		private readonly CTestChannel m_oChannel = new CTestChannel();
		/// <summary>
		/// Shared by every form built from the root context; the cursor test reads p_oPrevCursor
		/// from it to see where the previous cursor is kept.
		/// </summary>
		private readonly CCommonFormParams_BaseForm m_oParams;
		private readonly CParentFormContext m_oRootContext;

		public CBaseFormTests()
		{
			m_oParams = new CCommonFormParams_BaseForm(null, m_oChannel, new CTestFilter(), null, false);
			// Root context is not MDI and has no application log, which the interface allows to be
			// null.
			m_oRootContext = new CParentFormContext(m_oParams, false, null);
		}

		public void Dispose()
		{
			// The MDI test sets this static flag; without the reset, every later test would show
			// maximized windows.
			CUI_Base.sp_bMaximizeWindows = false;
			// ToList takes a copy first, because disposing a form removes it from
			// Application.OpenForms while the loop runs.
			foreach (Form oForm in Application.OpenForms.Cast<Form>().ToList())
				oForm.Dispose();
		}

		/// <summary>
		/// Shows modeless and asserts success with eNone, meaning no message reached the channel on
		/// the way.
		/// </summary>
		private CTestUI ShowNew(IParentFormContextBase i_oContext)
		{
			CTestUI oUI = new CTestUI(i_oContext);
			Assert.True(oUI.Show(false, out EMessageResponse eResponse));
			Assert.Equal(EMessageResponse.eNone, eResponse);
			return oUI;
		}

		[Fact]
		public void BuildForm_RunsHooksInOrder_FormBeforeEngine()
		{
			CTestUI oUI = ShowNew(m_oRootContext);

			string[] asHooks = { "AfterConstruction", "BeforeConfiguration", "Configuration", "Initialization", "BeforeShow" };
			// Expected log interleaves the two sides per hook: "form.AfterConstruction",
			// "engine.AfterConstruction", "form.BeforeConfiguration", … ending
			// "engine.BeforeShow", ten entries in all.
			Assert.Equal(asHooks.SelectMany(s => new[] { "form." + s, "engine." + s }), oUI.m_oEngine.m_lsLog);
			Assert.True(oUI.m_oForm.Visible);
			Assert.Empty(m_oChannel.m_lsShown);
		}

		[Fact]
		public void BuildForm_MessageFromAdditionalCheck_StopsItAndIsAnswered()
		{
			CTestUI oUI = new CTestUI(m_oRootContext);
			// A non-null message from the additional check must stop the build before
			// Configuration.
			oUI.m_oForm.m_oStopMessage = new CTestMessage("not allowed");
			m_oChannel.m_eAnswer = EMessageResponse.eCancel;

			Assert.False(oUI.Show(false, out EMessageResponse eResponse));

			// The channel's preset answer (eCancel) is what Show hands back as the response.
			Assert.Equal(EMessageResponse.eCancel, eResponse);
			Assert.Equal(new[] { "not allowed" }, m_oChannel.m_lsShown);
			Assert.DoesNotContain("form.Configuration", oUI.m_oEngine.m_lsLog);
			Assert.False(oUI.m_oForm.Visible);
		}

		[Fact]
		public void BeforeRun_Exception_GoesThroughFilterToChannel_FormNotShown()
		{
			CTestUI oUI = new CTestUI(m_oRootContext);
			// Initialization then throws; the filter formats it as place plus message, so the
			// channel should get "UIG_BeforeRun: no data".
			oUI.m_oForm.m_bThrow = true;

			Assert.False(oUI.Show(false, out _));

			Assert.Equal(new[] { "UIG_BeforeRun: no data" }, m_oChannel.m_lsShown);
			Assert.False(oUI.m_oForm.Visible);
		}

		[Fact]
		public void ShowModeless_InMdiParent_CascadesChildren_MaximizesWhenAsked()
		{
			CTestUI oParent = new CTestUI(m_oRootContext);
			oParent.m_oForm.IsMdiContainer = true;
			Assert.True(oParent.Show(false, out _));
			// Children get a context made by the parent's interface, which is what makes their
			// forms MDI children of the parent form.
			IParentFormContextBase oContext = oParent.m_oEngine.m_oInterface.CreateParentContext();

			CTestUI oFirst = ShowNew(oContext);
			CTestUI oSecond = ShowNew(oContext);
			// The flag is read when each child is shown, so only the third child should come out
			// maximized.
			CUI_Base.sp_bMaximizeWindows = true;
			CTestUI oThird = ShowNew(oContext);

			Assert.Same(oParent.m_oForm, oFirst.m_oForm.MdiParent);
			// Cascade step is caption height plus 5: with a caption height of 23 the first child
			// sits at (1,1) and the second at (29,29).
			int nStep = SystemInformation.CaptionHeight + 5;
			Assert.Equal(new System.Drawing.Point(1, 1), oFirst.m_oForm.Location);
			Assert.Equal(new System.Drawing.Point(1 + nStep, 1 + nStep), oSecond.m_oForm.Location);
			Assert.Equal(FormWindowState.Normal, oSecond.m_oForm.WindowState);
			Assert.Equal(FormWindowState.Maximized, oThird.m_oForm.WindowState);
		}

		[Fact]
		public void ShowDialog_GivesResult_AndDisposesForm()
		{
			CTestUI oUI = new CTestUI(m_oRootContext);
			// CTestForm posts this result once visible, which ends the modal loop.
			oUI.m_oForm.m_eCloseWith = DialogResult.Yes;

			Assert.True(oUI.Show(true, out EMessageResponse eResponse));

			Assert.Equal(EMessageResponse.eYes, eResponse);
			Assert.Equal(DialogResult.Yes, oUI.m_oForm.m_eShowResult);
			// By default the form is disposed once the dialog ends.
			Assert.True(oUI.m_oForm.IsDisposed);
		}

		[Fact]
		public void ShowDialog_AfterShowChangesResult_KeptWhenAsked()
		{
			CTestUI oUI = new CTestUI(m_oRootContext);
			// Turns off the dispose after the dialog, and AfterShow then replaces OK by No, so eNo
			// comes back and both form and engine stay alive.
			oUI.KeepAfterDialog();
			oUI.m_oForm.m_eCloseWith = DialogResult.OK;
			oUI.m_oForm.m_eAfterShow = DialogResult.No;

			Assert.True(oUI.Show(true, out EMessageResponse eResponse));

			Assert.Equal(EMessageResponse.eNo, eResponse);
			Assert.False(oUI.m_oForm.IsDisposed);
			Assert.False(oUI.m_oEngine.m_bDisposed);
		}

		[Fact]
		public void Serve_ReachesEngineAfterBeforeRun_MessageMakesItFail()
		{
			CTestUI oUI = new CTestUI(m_oRootContext);
			Assert.True(oUI.m_oForm.ServeAll(this, EventArgs.Empty));
			// Before Show nothing reaches the engine, yet ServeAll still reports success.
			Assert.Empty(oUI.m_oEngine.m_loServed);

			Assert.True(oUI.Show(false, out _));
			Assert.True(oUI.m_oForm.ServeAll(this, EventArgs.Empty));

			// Each Serve overload fills a different set of fields, so "1--" has no element id or
			// param while "4-el4-p4" has both.
			Assert.Equal(new[] { "1--", "2--p2", "3-el3-", "4-el4-p4" }, oUI.m_oEngine.m_loServed.Select(
				o => o.p_nMessageId + "-" + o.p_sElementId + "-" + o.p_oParam));
			Assert.All(oUI.m_oEngine.m_loServed, o => Assert.Same(this, o.p_oSender));

			oUI.m_oEngine.m_oReply = new CTestMessage("refused");
			Assert.False(oUI.m_oForm.ServeAll(this, EventArgs.Empty));
			// ServeAll uses non-short-circuit &, so all four calls reach the engine and the
			// refusal is shown four times.
			Assert.Equal(4, m_oChannel.m_lsShown.Count(s => s == "refused"));
		}

		[Fact]
		public void Close_VetoedByEngine_ThenAllowed_DisposesFormAndEngine()
		{
			CTestUI oUI = ShowNew(m_oRootContext);
			// A reply during closing vetoes it: the engine is served id -1, the text is shown and
			// the form stays open.
			oUI.m_oEngine.m_oReply = new CTestMessage("unsaved");

			oUI.m_oForm.Close();
			Assert.Equal(-1, oUI.m_oEngine.m_loServed.Last().p_nMessageId);
			Assert.Equal(new[] { "unsaved" }, m_oChannel.m_lsShown);
			Assert.False(oUI.m_oForm.IsDisposed);

			// A null reply lets the close go ahead, disposing the form and then the engine.
			oUI.m_oEngine.m_oReply = null;
			oUI.m_oForm.Close();
			Assert.True(oUI.m_oForm.IsDisposed);
			Assert.True(oUI.m_oEngine.m_bDisposed);
		}

		[Fact]
		public void ChildForm_ContextGivesParentForm_ClosingServesMinus2OnParent()
		{
			CTestUI oParent = ShowNew(m_oRootContext);
			IParentFormContextBase oContext = oParent.m_oEngine.m_oInterface.CreateParentContext();
			// The context made by the parent's interface exposes the parent form through
			// IParentFormContext_Ufx.
			Assert.Same(oParent.m_oForm, ((IParentFormContext_Ufx) oContext).p_oForm);

			CTestUI oChild = ShowNew(oContext);
			oChild.m_oForm.Close();

			// Single also asserts that closing the child is the only action served on the parent's
			// engine, with id -2 and the closed child UI in its event args.
			CUIF_ActionParams oServed = oParent.m_oEngine.m_loServed.Single();
			Assert.Equal(-2, oServed.p_nMessageId);
			Assert.Same(oChild, ((CUIL_BaseForm.CChildClosedEventArgs) oServed.p_oEventArgs).p_oClosedChild);
		}

		[Fact]
		public void CommandKeys_RegisteredKeyRuns_SecondActionRefused_OtherKeysToBase()
		{
			CTestUI oUI = ShowNew(m_oRootContext);
			List<string> lsRun = new List<string>();
			oUI.m_oForm.RegisterKey(Keys.F5, () => { lsRun.Add("first"); return true; });
			// A second action for the same key is not run; F5 still runs only the first.
			oUI.m_oForm.RegisterKey(Keys.F5, () => { lsRun.Add("second"); return true; });

			Assert.True(oUI.m_oForm.PressKey(Keys.F5));
			// F6 has no registered action and goes to the base handling, which returns false here.
			Assert.False(oUI.m_oForm.PressKey(Keys.F6));
			Assert.Equal(new[] { "first" }, lsRun);
		}

		[Fact]
		public void Cursor_WaitAndReset_FromFormAndInterface_ThroughCursorCache()
		{
			CTestUI oUI = ShowNew(m_oRootContext);
			Cursor oBefore = oUI.m_oForm.Cursor;

			oUI.m_oForm.SetCursor_Wait();
			Assert.Same(Cursors.WaitCursor, oUI.m_oForm.Cursor);
			// Setting the wait cursor keeps the form's previous cursor in the shared params;
			// resetting puts it back and leaves p_oPrevCursor null.
			Assert.Same(oBefore, m_oParams.p_oPrevCursor);
			oUI.m_oForm.CursorReset();
			Assert.Same(oBefore, oUI.m_oForm.Cursor);

			IUIF_BaseForm oInterface = oUI.m_oEngine.m_oInterface;
			oInterface.SetCursor_Wait();
			Assert.Same(Cursors.WaitCursor, oUI.m_oForm.Cursor);
			oInterface.ResetCursor();
			Assert.Same(oBefore, oUI.m_oForm.Cursor);
			Assert.Null(m_oParams.p_oPrevCursor);
		}

		[Fact]
		public void ControlsTree_IteratesAndFinds_NotInsideCommonControls_ChannelHandedToThem()
		{
			CTestUI oUI = ShowNew(m_oRootContext);
			CTestForm oForm = oUI.m_oForm;

			List<string> lsVisited = new List<string>();
			// Returning true skips a control's children: pnl is a Panel so txtName is not visited,
			// while ccList returns false and its lblInner is visited.
			oForm.Visit(o => { lsVisited.Add(o.Name); return o is Panel; });
			Assert.Equal(new[] { "pnl", "ccList", "lblInner" }, lsVisited);
			List<string> lsAll = new List<string>();
			oForm.Visit((o, oList) => { ((List<string>) oList).Add(o.Name); return false; }, lsAll);
			Assert.Equal(new[] { "pnl", "txtName", "ccList", "lblInner" }, lsAll);

			Assert.Equal("txtName", oForm.Find("txtName").Name);
			// Find does not look inside common controls, so lblInner is not found, and an empty
			// name gives null.
			Assert.Null(oForm.Find("lblInner"));
			Assert.Null(oForm.Find(""));
			// The common control was handed the root channel by the library.
			Assert.Same(m_oChannel, oForm.m_oCommonControl.m_oChannel);
		}

		[Fact]
		public void IdsAndNames_EachUIOwnId_InterfaceGivesNameModuleAndId()
		{
			// This UI is never shown, yet its id still differs, so ids are given out at
			// construction.
			CTestUI oFirst = new CTestUI(m_oRootContext);
			CTestUI oSecond = ShowNew(m_oRootContext);

			Assert.NotEqual(oFirst.p_nUIId, oSecond.p_nUIId);
			IUIF_BaseForm oInterface = oSecond.m_oEngine.m_oInterface;
			Assert.Equal(oSecond.m_oForm.Name, oInterface.p_sFormName);
			// The module code is the one CTestUI passes to the CUI_Base constructor.
			Assert.Equal("TEST", oInterface.p_sModuleCode);
			Assert.Equal(oSecond.p_nUIId, oInterface.p_nUIId);
		}

		[Fact]
		public void InputData_InThroughUI_OutputOutThroughForm()
		{
			CTestUI oUI = new CTestUI(m_oRootContext);
			oUI.Input(42);
			Assert.True(oUI.Show(false, out _));

			Assert.Equal(42, oUI.m_oForm.p_oInputData);
			// Initialization wrote "out:" plus the input, so 42 becomes "out:42".
			Assert.Equal("out:42", oUI.m_oForm.p_oOutputData);
		}

		[Fact]
		public void CloseOnFirstVisibility_ClosesFormWhenShown()
		{
			CTestUI oUI = new CTestUI(m_oRootContext);
			// With this flag the form closes as soon as it is shown: Show still returns true, and
			// the close serves -1 once before disposing.
			oUI.m_oForm.m_bCloseAtOnce = true;

			Assert.True(oUI.Show(false, out _));

			Assert.True(oUI.m_oForm.IsDisposed);
			Assert.Equal(-1, oUI.m_oEngine.m_loServed.Single().p_nMessageId);
		}

		[Fact]
		public void DebugTimeLine_WrittenOnlyWhenEnabled()
		{
			CTestUI oUI = new CTestUI(m_oRootContext);
			StringWriter oOutput = new StringWriter();
			TextWriterTraceListener oListener = new TextWriterTraceListener(oOutput);
			Trace.Listeners.Add(oListener);
			try
			{
				// Dropped, because the time-line flag is still off.
				oUI.m_oForm.WriteTimeLine("not written");
				oUI.m_oForm.p_bDebug_TimeLineEnabled = true;
				oUI.m_oForm.WriteTimeLine("step one");
			}
			finally
			{
				Trace.Listeners.Remove(oListener);
			}

			// Only the enabled write appears, as hashes, the form class name, the text and an
			// elapsed time in milliseconds.
			Assert.Matches(@"^############# - Form\(CUIG_BaseForm\), step one\t Time\(\d+ ms\)\s*$", oOutput.ToString());
		}

		[Fact]
		public void WindowCloseReason_ReachesProgramThroughUI()
		{
			CTestUI oUI = new CTestUI(m_oRootContext);
			oUI.m_oForm.m_eCloseReason = CUIG_BaseForm.EWindowCloseReason.eUserLogOut;

			// The program reads the form's close reason through the UI class.
			Assert.Equal(CUIG_BaseForm.EWindowCloseReason.eUserLogOut, oUI.GetWindowCloseReason());
		}
	}
}
