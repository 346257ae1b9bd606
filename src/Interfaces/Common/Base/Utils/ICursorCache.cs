using System.Windows.Forms;

namespace Telviro.Interfaces.Common.Base.Utils
{
	/// <summary>
	/// Stores the cursor to restore after a waiting cursor
	/// </summary>
	public interface ICursorCache
	{
		/// <summary>
		/// Property to store the previous cursor
		/// </summary>
		Cursor p_oPrevCursor { get; set; }
	}
}
