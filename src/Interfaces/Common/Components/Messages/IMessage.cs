namespace Telviro.Interfaces.Common.Components.Messages
{
	/// <summary>
	/// Message for the user
	/// </summary>
	public interface IMessage
	{
		/// <summary>
		/// Property to get the text that the channel shows
		/// </summary>
		string p_sText { get; }
	}
}
