namespace Telviro.Interfaces.Common.Components.Messages
{
	/// <summary>
	/// Channel that shows messages to the user, handed in by the program
	/// </summary>
	public interface IMessageChannel
	{
		/// <summary>
		/// Shows the message to the user
		/// </summary>
		/// <param name="i_oMessage">message to show</param>
		/// <returns>the user's answer</returns>
		EMessageResponse ShowMessage(IMessage i_oMessage);
	}
}
