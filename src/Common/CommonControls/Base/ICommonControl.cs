using Telviro.Interfaces.Common.Components.Messages;

namespace Telviro.Common.CommonControls.Base
{
	/// <summary>
	/// Composite control of the program, which reaches its own subcontrols
	/// </summary>
	public interface ICommonControl
	{
		/// <summary>
		/// Registers the message channel of the form
		/// </summary>
		/// <param name="i_oMessageChannel">message channel</param>
		void RegisterMessgageChannel(IMessageChannel i_oMessageChannel);
	}
}
