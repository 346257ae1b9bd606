using Telviro.Common.Base.CoreUtils;
using Telviro.Interfaces.Common.Base.ExceptionInformation.Filter;
using Telviro.Interfaces.Common.Base.Utils;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// Context that a child form gets from its parent: the params of the
	/// application and whether the parent window is MDI
	/// </summary>
	public class CParentFormContextBase : IParentFormContext
	{
		/// <summary>
		/// Default constructor, Ctor_Init finishes the object
		/// </summary>
		public CParentFormContextBase()
		{
		}


		/// <summary>
		/// Constructor to init object
		/// </summary>
		/// <param name="i_oCommonFormParams">params of the application</param>
		/// <param name="i_bParentIsMDI">true if the parent window is MDI</param>
		public CParentFormContextBase(ICommonFormParamsBase i_oCommonFormParams, bool i_bParentIsMDI)
		{
			Ctor_Init(i_oCommonFormParams, i_bParentIsMDI);
		}


		/// <summary>
		/// Method to set what the default constructor left empty
		/// </summary>
		/// <param name="i_oCommonFormParams">params of the application</param>
		/// <param name="i_bParentIsMDI">true if the parent window is MDI</param>
		public void Ctor_Init(ICommonFormParamsBase i_oCommonFormParams, bool i_bParentIsMDI)
		{
			CUfxAssert.IsFirstAssignment_NotNull(m_oCommonFormParams, i_oCommonFormParams);
			m_oCommonFormParams = i_oCommonFormParams;
			m_bParentIsMDI = i_bParentIsMDI;
		}


		/// <summary>
		/// Property to get the params of the application
		/// </summary>
		public ICommonFormParamsBase p_oCommonFormParams
		{
			get { return m_oCommonFormParams; }
		}

		/// <summary>
		/// Property to get if the parent window is MDI
		/// </summary>
		public bool p_bParentIsMDI
		{
			get { return m_bParentIsMDI; }
		}

		/// <summary>
		/// Property to get the message channel of the params
		/// </summary>
		public IMessageChannel p_oMessageChannel
		{
			get { return m_oCommonFormParams.p_oMessageChannel; }
		}

		/// <summary>
		/// Property to get the exception filter of the params
		/// </summary>
		public IExceptionFilter p_oExceptionFilter
		{
			get { return m_oCommonFormParams.p_oExceptionFilter; }
		}

		/// <summary>
		/// Property to get the application log of the params
		/// </summary>
		public IApplicationLogCore p_oApplicationLogCore
		{
			get { return m_oCommonFormParams.p_oApplicationLogCore; }
		}


		private ICommonFormParamsBase m_oCommonFormParams;
		private bool m_bParentIsMDI;
	}
}
