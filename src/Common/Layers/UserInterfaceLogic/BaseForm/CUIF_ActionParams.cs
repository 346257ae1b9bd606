using System;

namespace Telviro.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// Params of an event of the form, served by its engine
	/// </summary>
	public class CUIF_ActionParams
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="i_oSender">sender of the event</param>
		/// <param name="i_sElementId">id of the element (may be null)</param>
		/// <param name="i_oEventArgs">arguments of the event</param>
		/// <param name="i_nMessageId">id of the message</param>
		/// <param name="i_oParam">additional data (may be null)</param>
		public CUIF_ActionParams(object i_oSender, string i_sElementId, EventArgs i_oEventArgs,
			int i_nMessageId, object i_oParam)
		{
			m_oSender = i_oSender;
			m_sElementId = i_sElementId;
			m_oEventArgs = i_oEventArgs;
			m_nMessageId = i_nMessageId;
			m_oParam = i_oParam;
		}


		/// <summary>
		/// Property to get the sender of the event
		/// </summary>
		public object p_oSender
		{
			get { return m_oSender; }
		}

		/// <summary>
		/// Property to get the id of the element
		/// </summary>
		public string p_sElementId
		{
			get { return m_sElementId; }
		}

		/// <summary>
		/// Property to get the arguments of the event
		/// </summary>
		public EventArgs p_oEventArgs
		{
			get { return m_oEventArgs; }
		}

		/// <summary>
		/// Property to get the id of the message
		/// </summary>
		public int p_nMessageId
		{
			get { return m_nMessageId; }
		}

		/// <summary>
		/// Property to get the additional data
		/// </summary>
		public object p_oParam
		{
			get { return m_oParam; }
		}


		private readonly object m_oSender;
		private readonly string m_sElementId;
		private readonly EventArgs m_oEventArgs;
		private readonly int m_nMessageId;
		private readonly object m_oParam;
	}
}
