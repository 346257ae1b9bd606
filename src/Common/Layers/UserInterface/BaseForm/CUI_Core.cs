namespace Telviro.Common.Layers.UserInterface.BaseForm;

using Telviro.Interfaces.Common.Layers.UserInterface.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Common.Base.CoreUtils;




public class CUI_Core :
   IUI_Core {
   #region Construction & Destruction

   protected CUI_Core (
      string i_sModuleCode) {
      m_sModuleCode = i_sModuleCode;
   } // CUI_Core


   public void
   Ctor_SetUIId (
      int i_nUIId) {
      m_nUIId = i_nUIId;
   } // Ctor_SetUIId


   protected void
   Ctor_RegisterForm (
      CUIG_BaseForm i_oFormUIG) {
      // A UI owns exactly one form; registering null or a second form trips the assert.
      CUfxAssert.IsFirstAssignment_NotNull (m_oFormUIG, i_oFormUIG);
      m_oFormUIG = i_oFormUIG;
      // The form calls FormClosedNotification back when it closes, which forwards to the
      // overridable OnFormClosedNotification.
      m_oFormUIG.Ctor_RegisterOwnUI (this, FormClosedNotification);
   } // Ctor_RegisterForm

   #endregion Construction & Destruction


   #region IUI_Core Members

   /// <summary>
   /// Gets the name of the form.
   /// </summary>
   /// <returns>The name of the associated form.</returns>
   public string
   p_sFormName {
      get {
         CUfxAssert.IsNotNull (m_oFormUIG);

         // Before Ctor_RegisterForm has run there is no form, and the name is null.
         if (m_oFormUIG == null) {
            return null;
         } // if

         return m_oFormUIG.Name;
      } // get
   } // p_sFormName


   /// <summary>
   /// Gets the name of the form module in which the UI class is derived.
   /// </summary>
   /// <returns>The UI form module code.</returns>
   public string
   p_sModuleCode {
      get {
         return m_sModuleCode;
      } // get
   } // p_sModuleCode


   /// <summary>
   /// Gets a unique ID associated with the instance of UI class.
   /// </summary>
   /// <returns>The UI instance id.</returns>
   /// <remarks>The UI class implementation is supposed to call Ctor_SetUIId() once an instance
   /// of UI class gains the valid ID.</remarks>
   public int
   p_nUIId {
      get {
         return m_nUIId;
      } // get
   } // p_nUIId


   /// <summary>
   /// Gets the UI form associated with the UI.
   /// </summary>
   /// <returns>The UI form.</returns>
   public System.Windows.Forms.Form GetForm () {
      CUfxAssert.IsNotNull (m_oFormUIG);
      return m_oFormUIG;
   } // GetForm


   /// <summary>
   /// Notifies a UI that it's child form has been closed.
   /// </summary>
   /// <param name="i_oClosedChild">The child form which has been closed.</param>
   public void ChildFormClosed (
      IUI_Form i_oClosedChild) {
      CUfxAssert.IsNotNull (i_oClosedChild);
      CUfxAssert.IsNotNull (m_oFormUIG);

      // A child form is being closed or being deleted (the MDI implements the last
      // approach).
      // Among other things, this notification should release an extra reference count to the
      // child UI, which has been acquired at the moment of child UI creation.
      m_oFormUIG.ChildFormClosed (i_oClosedChild);
   } // ChildFormClosed

   #endregion IUI_Core Members


   protected internal CUIG_BaseForm p_oFormUIG {
      get {
         CUfxAssert.IsNotNull (m_oFormUIG);
         return m_oFormUIG;
      } // get
   } // p_oFormUIG


   protected virtual void OnFormClosedNotification () {
   }  // OnFormClosedNotification


   /// <summary>
   /// Kept private and non-virtual so the callback handed to the form is fixed at registration,
   /// while derived classes still react through the virtual hook.
   /// </summary>
   private void FormClosedNotification () {
      OnFormClosedNotification ();
   } // FormClosedNotification



   #region Private / Protected - variables
   private CUIG_BaseForm  m_oFormUIG;
   private readonly string m_sModuleCode;
   /// <summary>
   /// Stays -1 until Ctor_SetUIId is called, for example when the parent context supplies no form
   /// parameters.
   /// </summary>
   private int m_nUIId = -1;
   #endregion Private / Protected - variables
} // CUI_Core
