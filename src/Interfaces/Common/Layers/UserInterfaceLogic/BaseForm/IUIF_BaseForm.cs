namespace Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm
{
	/// <summary>
	/// What the engine of a form calls on its view of the form
	/// </summary>
	public interface IUIF_BaseForm
	{
		/// <summary>
		/// Property to get the technical form name
		/// </summary>
		string p_sFormName { get; }

		/// <summary>
		/// Property to get the module code of the task
		/// </summary>
		string p_sModuleCode { get; }

		/// <summary>
		/// Property to get the task UI Id
		/// </summary>
		int p_nUIId { get; }

		/// <summary>
		/// Mehod to set cursor to waiting cursor
		/// </summary>
		void SetCursor_Wait();

		/// <summary>
		/// Method to reset cursor to default
		/// </summary>
		void ResetCursor();
	}
}
