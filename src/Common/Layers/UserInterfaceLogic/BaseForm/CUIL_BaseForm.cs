using System;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// Class CUIL_BaseForm is the logic engine of a form: it gets the form's
	/// lifecycle calls and serves its events.
	/// </summary>
	public class CUIL_BaseForm : IDisposable
	{
		/// <summary>
		/// Arguments of the event served when a child form has been closed
		/// </summary>
		public class CChildClosedEventArgs : EventArgs
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="i_oClosedChild">the closed child</param>
			public CChildClosedEventArgs(IUI_Form i_oClosedChild)
			{
				m_oClosedChild = i_oClosedChild;
			}


			/// <summary>
			/// Property to get the closed child
			/// </summary>
			public IUI_Form p_oClosedChild
			{
				get { return m_oClosedChild; }
			}


			private readonly IUI_Form m_oClosedChild;
		}


		/// <summary>
		/// Method called after construction, after the form's own
		/// </summary>
		public virtual void AfterConstruction(CUIF_InterfaceCore i_oInterface)
		{
		}

		/// <summary>
		/// Method called before configuration, after the form's own
		/// </summary>
		public virtual void BeforeConfiguration(CUIF_InterfaceCore i_oInterface)
		{
		}

		/// <summary>
		/// Method to configure the form, after the form's own
		/// </summary>
		public virtual void Configuration(CUIF_InterfaceCore i_oInterface)
		{
		}

		/// <summary>
		/// Method to initialize the form, after the form's own
		/// </summary>
		public virtual void Initialization(CUIF_InterfaceCore i_oInterface)
		{
		}

		/// <summary>
		/// Method called just before the form is shown, after the form's own
		/// </summary>
		public virtual void BeforeShow(CUIF_InterfaceCore i_oInterface)
		{
		}


		/// <summary>
		/// Method to serve an event of the form
		/// </summary>
		/// <param name="i_oActionParams">params of the event</param>
		/// <param name="i_oInterface">view of the form</param>
		/// <returns>null if served, a message to show if it failed</returns>
		public virtual IMessage Serve(CUIF_ActionParams i_oActionParams, CUIF_InterfaceCore i_oInterface)
		{
			return null;
		}


		/// <summary>
		/// Releases the engine, when its form is disposed
		/// </summary>
		public virtual void Dispose()
		{
		}
	}
}
