/*
 * Base for UI classes whose forms hang off a parent form context. The constructor casts the
 * supplied context to IParentFormContext, asserts on failure, and copies the form ID from the
 * context's common form parameters into the core UI. ShowInternal runs BeforeShow first and calls
 * DoShow only when it succeeds, so a derived class can cancel display. Static helpers pick a
 * cascading startup position for an MDI child, and GetParentForm reads the parent's Form from the
 * context.
 */
namespace Telviro.Common.Layers.UserInterface.BaseForm;

using Telviro.Interfaces.Common.Layers.UserInterface.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Common.Base.CoreUtils;




// Defines a base UI class, which takes IParentFormContext as parent.
public partial class CUI_Base :
   CUI_Core {
   #region Construction & Destruction

   /// <summary>
   /// If the context is not an IParentFormContext, the constructor returns early, leaving
   /// m_oParentContext null and the UI ID at its -1 default. A missing or mistyped common form
   /// parameters object likewise leaves the ID unset.
   /// </summary>
   protected CUI_Base (
      IParentFormContextBase i_oParentContext,
      string i_sModuleCode) :
      base (i_sModuleCode) {
      CUfxAssert.IsNotNull (i_oParentContext);
      m_oParentContext = i_oParentContext as IParentFormContext;

      if (m_oParentContext == null) {
         CUfxAssert.Impossible ("i_oParentContext as IParentFormContext == null");
         return;
      } // if

      ICommonFormParams_BaseForm_Ufx oCommonFormParams =
         m_oParentContext.p_oCommonFormParams as ICommonFormParams_BaseForm_Ufx;
      CUfxAssert.IsNotNull (oCommonFormParams);

      if (oCommonFormParams != null) {
         Ctor_SetUIId (oCommonFormParams.GetId ());
      } // if
   } // CUI_Base


   protected void
   Ctor_DisposeAfterShowDialogEnds (
      bool i_bValue) {
      m_bDisposeAfterShowDialogEnds = i_bValue;
   } // Ctor_DisposeAfterShowDialogEnds


   /// <summary>
   /// Returns false when BeforeShow vetoes, with o_eResponse as BeforeShow set it. Otherwise it
   /// returns true whatever response DoShow produces.
   /// </summary>
   protected bool
   ShowInternal (
      bool i_bShowDialog,
      out EMessageResponse o_eResponse) {
      bool bResult = BeforeShow (out o_eResponse);
      if (!bResult) {
         return false;
      } // if

      DoShow (
         i_bShowDialog,
         out o_eResponse);

      return true;
   } // ShowInternal


   protected virtual bool
   p_bSetStartupPositionForMDIChild {
      get {
         return true;
      } // get
   } // p_bSetStartupPositionForMDIChild
   #endregion Construction & Destruction


   /// <summary>
   /// Returns null when the stored context does not also implement IParentFormContext_Ufx.
   /// </summary>
   protected internal System.Windows.Forms.Form GetParentForm () {
      CUfxAssert.IsNotNull (m_oParentContext);

      IParentFormContext_Ufx oParentContext =
         m_oParentContext as IParentFormContext_Ufx;

      if (oParentContext == null) {
         CUfxAssert.IsNotNull ("m_oParentContext as IParentFormContext_Ufx");
         return null;
      } // if

      return oParentContext.p_oForm;
   } // GetParentForm


   protected IParentFormContext p_oParentContext {
      get {
         return m_oParentContext;
      } // get
   } // p_oParentContext


   internal IParentFormContext p_oParentContextInternal {
      get {
         return m_oParentContext;
      } // get
   } // p_oParentContextInternal


   #region Private / protected methods

   /// <summary>
   /// Walks diagonally from (1,1) by caption height plus 5 until no existing MDI child sits exactly
   /// at that point. With a caption height of 23 the step is 28, so if (1,1) is taken it tries
   /// (29,29), then (57,57). Only exact location matches count as taken.
   /// </summary>
   private static void
   SetStartupPositionForMDIChild (
      CUIG_BaseForm i_oFormUIG) {
      CUfxAssert.IsNotNull (i_oFormUIG);

      int nPosX = 1;
      int nPosY = 1;
      int nStep = System.Windows.Forms.SystemInformation.CaptionHeight + 5;

      for (;;) {
         bool bIsPositionTaken = false;

         System.Windows.Forms.Form [] aoChildForms =
            i_oFormUIG.ParentForm.MdiChildren;

         for (int i = 0; i < aoChildForms.Length; i++) {
            System.Windows.Forms.Form oForm = aoChildForms [i];
            if (oForm.Location.X == nPosX && oForm.Location.Y == nPosY) {
               bIsPositionTaken = true;
               break;
            }
         } // foreach

         if (bIsPositionTaken) {
            nPosX += nStep;
            nPosY += nStep;
         } else {
            break;
         } // if
      } // forever

      i_oFormUIG.m_nStartupPositionX = nPosX;
      i_oFormUIG.m_nStartupPositionY = nPosY;
   } // SetStartupPositionForMDIChild


   /// <summary>
   /// Is the form MDI container or not.
   /// </summary>
   /// <param name="i_oForm">The form of interest.</param>
   /// <returns>True if the form is MDI container, false otherwise.</returns>
   private static bool CheckIfWindowIsMDIContainer (
      System.Windows.Forms.Form i_oForm) {
      if (i_oForm == null) {
         return false;
      } // if

      return i_oForm.IsMdiContainer;
   } // CheckIfWindowIsMDIContainer

   #endregion Private / protected methods


   #region Private / protected - variables
   private readonly IParentFormContext m_oParentContext;
   /// <summary>
   /// Defaults to true; derived constructors change it through Ctor_DisposeAfterShowDialogEnds.
   /// </summary>
   private bool m_bDisposeAfterShowDialogEnds = true;
   #endregion Private / protected - variables


   #region Static - variables
   /// <summary>
   /// Static, so one value is shared by every CUI_Base instance.
   /// </summary>
   public static bool sp_bMaximizeWindows = false;
   #endregion Static - variables
} // CUI_Base
