using System.Windows.Forms;
using Telviro.Interfaces.Common.Base.ExceptionInformation.Filter;
using Telviro.Interfaces.Common.Components.Messages;

namespace Telviro.Common.Components.WinFormsCore
{
	/// <summary>
	/// Form with the exception filter and the message channel of the application
	/// </summary>
	public class CFormCore : Form
	{
		/// <summary>
		/// Constructor used by the designer
		/// </summary>
		public CFormCore()
		{
		}


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="i_oExceptionFilter">exception filter</param>
		/// <param name="i_oMessageChannel">message channel</param>
		public CFormCore(IExceptionFilter i_oExceptionFilter, IMessageChannel i_oMessageChannel)
		{
			m_oExceptionFilter = i_oExceptionFilter;
			m_oMessageChannel = i_oMessageChannel;
		}


		/// <summary>
		/// Property to get the exception filter
		/// </summary>
		protected IExceptionFilter p_oExceptionFilter
		{
			get { return m_oExceptionFilter; }
		}


		/// <summary>
		/// Shows the message through the message channel
		/// </summary>
		/// <param name="i_oMessage">message to show</param>
		/// <returns>the user's answer</returns>
		protected EMessageResponse HandleMessage(IMessage i_oMessage)
		{
			return m_oMessageChannel.ShowMessage(i_oMessage);
		}


		/// <summary>
		/// Member to store the exception filter
		/// </summary>
		private readonly IExceptionFilter m_oExceptionFilter;

		/// <summary>
		/// Member to store the message channel
		/// </summary>
		private readonly IMessageChannel m_oMessageChannel;
	}
}
