using Telviro.Interfaces.Common.Base.Utils;

namespace Telviro.Common.Base.Utils
{
	/// <summary>
	/// Source of identifiers: every call gives a new one
	/// </summary>
	public class CIdentSource : IIdentSource
	{
		/// <summary>
		/// Get the next identifier
		/// </summary>
		/// <returns>identifier never given before by this source</returns>
		public int GetId()
		{
			return ++m_nLastId;
		}


		/// <summary>
		/// Member to store the last given identifier
		/// </summary>
		private int m_nLastId;
	}
}
