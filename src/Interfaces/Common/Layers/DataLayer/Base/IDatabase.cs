namespace Telviro.Interfaces.Common.Layers.DataLayer.Base
{
	/// <summary>
	/// Database of the application, handed in by the program (may be null)
	/// </summary>
	public interface IDatabase
	{
	}
}
