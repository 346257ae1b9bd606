namespace Telviro.Interfaces.Common.Base.Utils
{
	/// <summary>
	/// Application log, handed in by the program (may be null)
	/// </summary>
	public interface IApplicationLogCore
	{
	}
}
