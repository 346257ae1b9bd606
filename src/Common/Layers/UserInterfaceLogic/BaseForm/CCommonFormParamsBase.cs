using Telviro.Interfaces.Common.Base.ExceptionInformation.Filter;
using Telviro.Interfaces.Common.Base.Utils;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Interfaces.Common.Layers.DataLayer.Base;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// Class is used to store the services of the application, handed in by the program
	/// </summary>
	public class CCommonFormParamsBase : ICommonFormParamsBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="i_oApplicationLogCore">application log (may be null)</param>
		/// <param name="i_oMessageChannel">message channel</param>
		/// <param name="i_oExceptionFilter">exception filter</param>
		/// <param name="i_oDatabase">database (may be null)</param>
		/// <param name="i_bMultiLanguageDB">true if the database is multi-language</param>
		public CCommonFormParamsBase(
			IApplicationLogCore i_oApplicationLogCore, IMessageChannel i_oMessageChannel,
			IExceptionFilter i_oExceptionFilter, IDatabase i_oDatabase, bool i_bMultiLanguageDB)
		{
			m_oApplicationLogCore = i_oApplicationLogCore;
			m_oMessageChannel = i_oMessageChannel;
			m_oExceptionFilter = i_oExceptionFilter;
			m_oDatabase = i_oDatabase;
			m_bMultiLanguageDB = i_bMultiLanguageDB;
		}


		/// <summary>
		/// Property to get the application log
		/// </summary>
		public IApplicationLogCore p_oApplicationLogCore
		{
			get { return m_oApplicationLogCore; }
		}

		/// <summary>
		/// Property to get the message channel
		/// </summary>
		public IMessageChannel p_oMessageChannel
		{
			get { return m_oMessageChannel; }
		}

		/// <summary>
		/// Property to get the exception filter
		/// </summary>
		public IExceptionFilter p_oExceptionFilter
		{
			get { return m_oExceptionFilter; }
		}

		/// <summary>
		/// Property to get the database
		/// </summary>
		public IDatabase p_oDatabase
		{
			get { return m_oDatabase; }
		}

		/// <summary>
		/// Property to get if the database is multi-language
		/// </summary>
		public bool p_bMultiLanguageDB
		{
			get { return m_bMultiLanguageDB; }
		}


		private readonly IApplicationLogCore m_oApplicationLogCore;
		private readonly IMessageChannel m_oMessageChannel;
		private readonly IExceptionFilter m_oExceptionFilter;
		private readonly IDatabase m_oDatabase;
		private readonly bool m_bMultiLanguageDB;
	}
}
