namespace Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// Params of the forms, with the identifier source of the UI classes
	/// </summary>
	public interface ICommonFormParams_BaseForm_Ufx : ICommonFormParamsBase
	{
		/// <summary>
		/// Get the next identifier
		/// </summary>
		/// <returns>next identifier</returns>
		int GetId();
	}
}
