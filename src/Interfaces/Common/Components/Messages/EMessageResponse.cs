namespace Telviro.Interfaces.Common.Components.Messages
{
	/// <summary>
	/// Answer of a message box or of a dialog
	/// </summary>
	public enum EMessageResponse
	{
		eNone,
		eOK,
		eCancel,
		eYes,
		eNo
	}
}
