namespace Telviro.Common.Layers.UserInterface.BaseForm;

using System.Windows.Forms;
using Telviro.Interfaces.Common.Layers.UserInterface.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Common.Base.CoreUtils;




// Shows the form of a UI class and tells the parent context when it closes.
public partial class CUI_Base :
   IUI_Form {
   #region Public methods

   /// <summary>
   /// Gets the reason why the form has been closed.
   /// </summary>
   /// <returns>The close reason given by the form.</returns>
   public CUIG_BaseForm.EWindowCloseReason
   GetWindowCloseReason () {
      return p_oFormUIG.GetWindowCloseReason_Internal ();
   } // GetWindowCloseReason

   #endregion Public methods


   #region Private / protected methods

   /// <summary>
   /// Hands the input data on to the form; the output data is read from its p_oOutputData.
   /// </summary>
   /// <param name="i_oInputData">The input data of the form.</param>
   protected void
   SetInputData (
      object i_oInputData) {
      p_oFormUIG.SetInputData (i_oInputData);
   } // SetInputData


   protected override void
   OnFormClosedNotification () {
      IParentFormContext_Ufx oParentContext =
         m_oParentContext as IParentFormContext_Ufx;
      CUfxAssert.IsNotNull (oParentContext);

      if (oParentContext != null) {
         oParentContext.ChildFormClosed (this);
      } // if
   } // OnFormClosedNotification


   private bool
   BeforeShow (
      out EMessageResponse o_eResponse) {
      o_eResponse = EMessageResponse.eNone;
      IMessage oMessage = p_oFormUIG.BeforeRun ();

      if (oMessage != null) {
         o_eResponse = m_oParentContext.p_oMessageChannel.ShowMessage (oMessage);
         return false;
      } // if

      return true;
   } // BeforeShow


   private void
   DoShow (
      bool i_bShowDialog,
      out EMessageResponse o_eResponse) {
      CUIG_BaseForm oFormUIG = p_oFormUIG;
      o_eResponse = EMessageResponse.eNone;

      if (i_bShowDialog) {
         oFormUIG.p_bAutoDispose = false;
         o_eResponse = oFormUIG.ShowDialogEx (GetParentForm ()) switch {
            DialogResult.OK => EMessageResponse.eOK,
            DialogResult.Cancel => EMessageResponse.eCancel,
            DialogResult.Yes => EMessageResponse.eYes,
            DialogResult.No => EMessageResponse.eNo,
            _ => EMessageResponse.eNone
         };

         if (m_bDisposeAfterShowDialogEnds) {
            oFormUIG.Dispose ();
         } // if
         return;
      } // if

      Form oParentForm = GetParentForm ();
      if (CheckIfWindowIsMDIContainer (oParentForm)) {
         oFormUIG.MdiParent = oParentForm;

         if (p_bSetStartupPositionForMDIChild) {
            SetStartupPositionForMDIChild (oFormUIG);
         } // if
      } // if

      if (sp_bMaximizeWindows) {
         oFormUIG.WindowState = FormWindowState.Maximized;
      } // if

      oFormUIG.Show ();
   } // DoShow

   #endregion Private / protected methods
} // CUI_Base
