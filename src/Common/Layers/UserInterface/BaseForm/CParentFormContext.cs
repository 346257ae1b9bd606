using System.Windows.Forms;
using Telviro.Common.Base.CoreUtils;
using Telviro.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterface.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Common.Layers.UserInterface.BaseForm
{
	/// <summary>
	/// Class CParentFormContext is parameter for constructor method of child form and
	/// it contains all required data from a parant form. It has to be customized in
	/// every form - customized in CUIF_* class. WARNING: WARNING: this
	/// object is used to create a child form. Every form has to have the object
	/// customized!
	/// <br/><br/>It contains tree part. CParentFormContextBase part contains all required
	/// things to use in a logical layer UserInterfaceLogic.BaseForm.
	/// CParentFormContext part is a required glue between userInterface.BaseForm and
	/// userInterfaceLogic.BaseForm layers. CUIF_* part is additional things
	/// required for userInterface.BaseForm layer (use of forms references in a child
	/// forms).
	/// </summary>
	public class CParentFormContext : CParentFormContextBase, IParentFormContext_Ufx
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public CParentFormContext()
		{
		}


		/// <summary>
		/// Constructor to init object
		/// </summary>
		public CParentFormContext(ICommonFormParamsBase i_oCommonFormParams,
			bool i_bParentIsMDI, IUI_Core i_oUICore)
			: base(i_oCommonFormParams, i_bParentIsMDI)
		{
			// The same initializer is public because CUIF_BaseForm.InitParentContextObject calls
			// it on a context built with the default constructor. Either path must set the core
			// only once.
			Ctor_Init(i_oUICore);
		}


		/// <summary>
		/// Method to init reference to UI_Core
		/// </summary>
		/// <param name="i_oUICore">another required thing to have a form's context</param>
		public void Ctor_Init(IUI_Core i_oUICore)
		{
			// Expects the core to be unset: one initialization per context, from either
			// constructor path.
			CUfxAssert.IsNull(m_oUICore);
			m_oUICore = i_oUICore;
		}


		/// <summary>
		/// Property to get a form (it can return null - do not use!)
		/// </summary>
		public Form p_oForm
		{
			get
			{
				CUfxAssert.IsNotNull(m_oUICore);
				// The explicit check still runs after the assertion. A context that never received
				// a core returns null here instead of dereferencing it.
				if (m_oUICore == null)
				{
					return null;
				}
				return m_oUICore.GetForm();
			}
		}


		/// <summary>
		/// Method to invoke ChildFormClosed of parent context
		/// </summary>
		/// <param name="i_oClosedChild">reference to closed child</param>
		public void ChildFormClosed(IUI_Form i_oClosedChild)
		{
			CUfxAssert.IsNotNull(i_oClosedChild);

			// A context without a core drops the child-closed notification silently, so the parent
			// form is not told.
			if (m_oUICore != null)
			{
				m_oUICore.ChildFormClosed(i_oClosedChild);
			}
		}


		/// <summary>
		/// Member to store UI core of the parent form
		/// </summary>
		private IUI_Core m_oUICore;
	}
}
