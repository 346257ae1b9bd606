using System;
using System.Windows.Forms;
using Telviro.Common.Layers.UserInterface.BaseForm;
using Telviro.Interfaces.Common.Base.ExceptionInformation.Filter;
using Telviro.Interfaces.Common.Components.Messages;

namespace Telviro.Example
{
	/// <summary>
	/// Example program: hands its services to the library and shows its main form
	/// </summary>
	public static class CProgram
	{
		[STAThread]
		public static void Main()
		{
			CCommonFormParams_BaseForm oParams = new CCommonFormParams_BaseForm(
				null, new CMessageBoxChannel(), new CExceptionFilter(), null, false);
			new CUI_Main(new CParentFormContext(oParams, false, null)).Run();
		}
	}


	/// <summary>
	/// Message with a text
	/// </summary>
	public class CMessage : IMessage
	{
		public CMessage(string i_sText)
		{
			m_sText = i_sText;
		}

		public string p_sText
		{
			get { return m_sText; }
		}

		private readonly string m_sText;
	}


	/// <summary>
	/// Message channel that shows the message in a message box
	/// </summary>
	public class CMessageBoxChannel : IMessageChannel
	{
		public EMessageResponse ShowMessage(IMessage i_oMessage)
		{
			return MessageBox.Show(i_oMessage.p_sText, "Example") == DialogResult.OK
				? EMessageResponse.eOK : EMessageResponse.eNone;
		}
	}


	/// <summary>
	/// Exception filter that turns the exception into a message
	/// </summary>
	public class CExceptionFilter : IExceptionFilter
	{
		public IMessage HandleException(Exception i_oException, string i_sPlace, object i_oParam)
		{
			return new CMessage(i_sPlace + ": " + i_oException.Message);
		}
	}
}
