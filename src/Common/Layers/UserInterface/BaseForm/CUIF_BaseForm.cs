using System.Windows.Forms;
using Telviro.Common.Base.CoreUtils;
using Telviro.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterface.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Common.Layers.UserInterface.BaseForm
{
	/// <summary>
	/// Class CUIF_BaseForm contains the user form layer logic of a form. It gives
	/// access to the form's UI core, its cursor and its controls tree.
	/// </summary>
	public class CUIF_BaseForm : CUIF_InterfaceCore, IUIF_BaseForm
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public CUIF_BaseForm()
		{
		}


		/// <summary>
		/// Method to finish an initialization of the object
		/// </summary>
		/// <param name="i_oCommonFormParams">params from the parent application layer</param>
		/// <param name="i_bParentIsMDI">true if parent window is MDI or SDI; if SDI, some functions are no effect</param>
		internal void Ctor_Init(ICommonFormParamsBase i_oCommonFormParams, bool i_bParentIsMDI)
		{
			// Called from CUIG_BaseForm.Ctor_RegisterEngine with the parent context's common
			// params and MDI flag, before any UI core or controls tree exists.
			base.Ctor_Init(i_oCommonFormParams, i_bParentIsMDI);
		}


		/// <summary>
		/// Method to get own UI and register it. It is used by new to initialize the object
		/// after CUI_Core was created.
		/// </summary>
		/// <param name="i_oUICore">CUI_Core object</param>
		internal void Ctor_RegisterOwnUI(CUI_Core i_oUICore)
		{
			// Must run once with a non-null core. The form-name, module-code and UI-id properties,
			// the cursor methods and GetFormUIG all read m_oUICore.
			CUfxAssert.IsFirstAssignment_NotNull(m_oUICore, i_oUICore);
			m_oUICore = i_oUICore;
		}


		/// <summary>
		/// Method to register controls tree
		/// </summary>
		/// <param name="i_oControlsTree">controls tree</param>
		internal void Ctor_RegisterControlsTree(CControlsTree i_oControlsTree)
		{
			// Filled by CUIG_BaseForm.PrepareControlsContainer at the start of BeforeRun.
			// ForEachControl, ForEachControl_Param and FindControlByName work only after that.
			CUfxAssert.IsFirstAssignment_NotNull(m_oControlsTree, i_oControlsTree);
			m_oControlsTree = i_oControlsTree;
		}


		//forms methods

		/// <summary>
		/// Property to get the technical form name
		/// </summary>
		public string p_sFormName
		{
			get
			{
				CUfxAssert.IsNotNull(m_oUICore);
				return m_oUICore.p_sFormName;
			}
		}

		/// <summary>
		/// Property to get the module code of the task
		/// </summary>
		public string p_sModuleCode
		{
			get
			{
				CUfxAssert.IsNotNull(m_oUICore);
				return m_oUICore.p_sModuleCode;
			}
		}

		/// <summary>
		/// Property to get the task UI Id. Properties p_sModuleCode and p_nUIId
		/// together represent the unique task identificator.
		/// </summary>
		public int p_nUIId
		{
			get
			{
				CUfxAssert.IsNotNull(m_oUICore);
				return m_oUICore.p_nUIId;
			}
		}



		/// <summary>
		/// Mehod to set cursor to waiting cursor
		/// </summary>
		public void SetCursor_Wait()
		{
			// Goes through the graphic form so that the cursor it replaces is saved in the shared
			// cursor cache. ResetCursor can restore only that single saved cursor.
			CUIG_BaseForm oFormUIG = GetFormUIG();
			CUfxAssert.IsNotNull(oFormUIG);
			oFormUIG.SetCursor_Wait();
		}

		/// <summary>
		/// Method to reset cursor to default
		/// </summary>
		public void ResetCursor()
		{
			CUIG_BaseForm oFormUIG = GetFormUIG();
			CUfxAssert.IsNotNull(oFormUIG);
			oFormUIG.CursorReset();
		}


		/// <summary>
		/// Method creates a parent context object; the object is used as a parameter
		/// for a child form. Every form can have (and should have) a customized
		/// context object.
		/// </summary>
		/// <returns>created parent context object</returns>
		protected override IParentFormContextBase CreateParentContextObject()
		{
			// The context returned here has no UI core yet. It receives one only in
			// InitParentContextObject.
			return new CParentFormContext();
		}


		/// <summary>
		/// Method inits a parent context object for a child
		/// </summary>
		/// <param name="io_oParentContext">context object to init</param>
		/// <remarks>
		/// Method has to initialize members of a class and has to call an overriden
		/// method. If a method is not overridden, object is not usefull for a child and
		/// breaks an application!
		/// </remarks>
		protected override void InitParentContextObject(IParentFormContextBase io_oParentContext)
		{
			base.InitParentContextObject(io_oParentContext);

			CUfxAssert.IsNotNull(io_oParentContext);
			// If an override of CreateParentContextObject returns a context that does not
			// implement IParentFormContext_Ufx, the context gets no UI core. Its p_oForm then
			// returns null and ChildFormClosed does nothing.
			IParentFormContext_Ufx oParentContextUfx = io_oParentContext as IParentFormContext_Ufx;
			CUfxAssert.IsNotNull(oParentContextUfx);
			if (oParentContextUfx != null)
			{
				// Passes this form's core, which lets the child reach the parent form and report
				// its own closing to it.
				oParentContextUfx.Ctor_Init(m_oUICore);
			}
		}


		/// <summary>
		/// Method to get UIG of this form
		/// </summary>
		protected CUIG_BaseForm GetFormUIG()
		{
			// No null check here. Requires Ctor_RegisterOwnUI to have run first.
			return m_oUICore.p_oFormUIG;
		}


		/// <summary>
		/// Method to iterate through all controls (subcontrols are skipped where i_delFunction returns true)
		/// </summary>
		/// <param name="i_delFunction">delegate method to evaluate each control</param>
		protected void ForEachControl(DForEachControlAction i_delFunction)
		{
			CUfxAssert.IsNotNull(m_oControlsTree);
			CUfxAssert.IsNotNull(i_delFunction);

			m_oControlsTree.ForEachControl(i_delFunction);
		}


		/// <summary>
		/// Method to iterate through all controls (subcontrols are skipped where i_delFunction returns true)
		/// </summary>
		/// <param name="i_delFunction">delegate method to evaluate each control</param>
		/// <param name="i_oObject">some helper data for i_delFunction method</param>
		protected void ForEachControl_Param(DForEachControlAction_Param i_delFunction, object i_oObject)
		{
			CUfxAssert.IsNotNull(m_oControlsTree);
			CUfxAssert.IsNotNull(i_delFunction);

			m_oControlsTree.ForEachControl_Param(i_delFunction, i_oObject);
		}


		/// <summary>
		/// Method to find a control with a specific name on a form
		/// </summary>
		/// <param name="i_sName">name of a control</param>
		/// <returns>if found this control or null</returns>
		/// <remarks>Method is case SENSITIVE</remarks>
		protected Control FindControlByName(string i_sName)
		{
			CUfxAssert.IsNotNull(m_oControlsTree);
			return m_oControlsTree.FindControlByName(i_sName);
		}


		/// <summary>
		/// Member to store UICore
		/// </summary>
		private CUI_Core m_oUICore;

		/// <summary>
		/// Member to store controls tree
		/// </summary>
		private CControlsTree m_oControlsTree;
	}
}
