namespace Telviro.Common.Base.BasicTypes
{
	/// <summary>
	/// Helper methods for strings
	/// </summary>
	public static class CStringExt
	{
		/// <summary>
		/// Checks if the string is null or empty
		/// </summary>
		/// <param name="i_sString">string to check</param>
		/// <returns>true if the string is null or empty</returns>
		public static bool IsNullOrEmpty(string i_sString)
		{
			return string.IsNullOrEmpty(i_sString);
		}
	}
}
