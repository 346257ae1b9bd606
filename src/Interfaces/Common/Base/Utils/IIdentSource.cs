namespace Telviro.Interfaces.Common.Base.Utils
{
	/// <summary>
	/// Source of unique identifiers
	/// </summary>
	public interface IIdentSource
	{
		/// <summary>
		/// Get the next identifier
		/// </summary>
		/// <returns>next identifier</returns>
		int GetId();
	}
}
