using System.Windows.Forms;
using Telviro.Common.Base.Utils;
using Telviro.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Base.ExceptionInformation.Filter;
using Telviro.Interfaces.Common.Base.Utils;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Interfaces.Common.Layers.DataLayer.Base;
using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;

namespace Telviro.Common.Layers.UserInterface.BaseForm
{
	/// <summary>
	/// Class is used to store params of UI form. Adds UI layer services.
	/// </summary>
	public class CCommonFormParams_BaseForm : CCommonFormParamsBase, ICursorCache, ICommonFormParams_BaseForm_Ufx
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="i_oApplicationLogCore"></param>
		/// <param name="i_oMessageChannel"></param>
		/// <param name="i_oExceptionFilter"></param>
		/// <param name="i_oDatabase"></param>
		/// <param name="i_bMultiLanguageDB"></param>
		public CCommonFormParams_BaseForm(
			IApplicationLogCore i_oApplicationLogCore, IMessageChannel i_oMessageChannel,
			IExceptionFilter i_oExceptionFilter, IDatabase i_oDatabase, bool i_bMultiLanguageDB)
			: base(i_oApplicationLogCore, i_oMessageChannel, i_oExceptionFilter, i_oDatabase, i_bMultiLanguageDB)
		{
		}


		//cursor cache

		/// <summary>
		/// Property to store current cursor
		/// </summary>
		public Cursor p_oPrevCursor
		{
			// Holds a single cursor. SetCursor overwrites it and CursorReset sets it back to null.
			// Example: the form shows cursor O, then SetCursor(A) saves O, then SetCursor(B) saves
			// A. CursorReset then restores A, and O is no longer held anywhere.
			get { return m_oPrevCursor; }
			set { m_oPrevCursor = value; }
		}


		//identifier generator

		/// <summary>
		/// Get the next identifier
		/// </summary>
		/// <returns>next identifier</returns>
		public int GetId()
		{
			// Each params object creates its own CIdentSource, so ids come from a sequence kept
			// per instance and not shared with other params objects.
			return m_oUIIdentSource.GetId();
		}


		//members

		/// <summary>
		/// Member to store cursor when waiting cursor set
		/// </summary>
		private Cursor m_oPrevCursor;

		/// <summary>
		/// Member to store all generate identifiers
		/// </summary>
		private readonly IIdentSource m_oUIIdentSource = new CIdentSource();
	}
}
