using Telviro.Common.Base.CoreUtils;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// Class CUIF_InterfaceCore is the engine's view of its form: it keeps the
	/// params of the application and makes the context for a child form.
	/// </summary>
	public abstract class CUIF_InterfaceCore
	{
		/// <summary>
		/// Method to finish an initialization of the object
		/// </summary>
		/// <param name="i_oCommonFormParams">params from the parent application layer</param>
		/// <param name="i_bParentIsMDI">true if parent window is MDI</param>
		protected void Ctor_Init(ICommonFormParamsBase i_oCommonFormParams, bool i_bParentIsMDI)
		{
			CUfxAssert.IsFirstAssignment_NotNull(m_oCommonFormParams, i_oCommonFormParams);
			m_oCommonFormParams = i_oCommonFormParams;
			m_bParentIsMDI = i_bParentIsMDI;
		}


		/// <summary>
		/// Method creates and inits the context for a child form of this form
		/// </summary>
		/// <returns>parent context to pass to the child's UI class</returns>
		public IParentFormContextBase CreateParentContext()
		{
			IParentFormContextBase oParentContext = CreateParentContextObject();
			CUfxAssert.IsNotNull(oParentContext);
			InitParentContextObject(oParentContext);
			return oParentContext;
		}


		/// <summary>
		/// Method creates a parent context object; the object is used as a parameter
		/// for a child form.
		/// </summary>
		/// <returns>created parent context object</returns>
		protected abstract IParentFormContextBase CreateParentContextObject();


		/// <summary>
		/// Method inits a parent context object with the params and MDI flag of this form
		/// </summary>
		/// <param name="io_oParentContext">context object to init</param>
		protected virtual void InitParentContextObject(IParentFormContextBase io_oParentContext)
		{
			CParentFormContextBase oParentContext = io_oParentContext as CParentFormContextBase;
			CUfxAssert.IsNotNull(oParentContext);
			if (oParentContext != null)
			{
				oParentContext.Ctor_Init(m_oCommonFormParams, m_bParentIsMDI);
			}
		}


		private ICommonFormParamsBase m_oCommonFormParams;
		private bool m_bParentIsMDI;
	}
}
