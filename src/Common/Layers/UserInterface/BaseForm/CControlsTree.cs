using System.Windows.Forms;
using Telviro.Common.Base.BasicTypes;
using Telviro.Common.Base.CoreUtils;
using Telviro.Common.CommonControls.Base;

namespace Telviro.Common.Layers.UserInterface.BaseForm
{
	/// <summary>
	/// Class to make tree of all controls in the form and to iterate through them
	/// </summary>
	internal class CControlsTree
	{
		/// <summary>
		/// Class CControlElement is used as one element of the tree
		/// </summary>
		private class CControlElement
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="i_oControl"></param>
			public CControlElement(Control i_oControl)
			{
				CUfxAssert.IsNotNull(i_oControl);
				m_oControl = i_oControl;
			}


			/// <summary>
			/// Method to create a whole tree of all subcontrols
			/// </summary>
			public void MakeTree()
			{
				// Each Controls collection is read only once, when the tree is built. Controls
				// added or removed afterwards are not seen by any walk of this tree.
				foreach (Control oControl in m_oControl.Controls)
				{
					CControlElement oControlElem = new CControlElement(oControl);
					m_alSubControls.Add(oControlElem);
				}

				// Elements are built in Controls order and then expanded, so walks visit parent
				// before children and keep that order. Recursion depth equals the nesting depth of
				// the form.
				foreach (CControlElement oControlElem in m_alSubControls)
				{
					oControlElem.MakeTree();
				}
			}


			/// <summary>
			/// Getter of the control
			/// </summary>
			public Control p_oControl
			{
				get { return m_oControl; }
			}

			/// <summary>
			/// Getter of the other controls
			/// </summary>
			public System.Collections.ArrayList p_alSubControls
			{
				get { return m_alSubControls; }
			}


			/// <summary>
			/// Member to store the control
			/// </summary>
			private readonly Control m_oControl;

			/// <summary>
			/// Member to store the other controls (which are in the first control)
			/// </summary>
			private readonly System.Collections.ArrayList m_alSubControls =
				new System.Collections.ArrayList();
		}


		/// <summary>
		/// Class is used to pass data about one control to delegate method
		/// </summary>
		private class CControlFindWrapper
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="i_sName"></param>
			public CControlFindWrapper(string i_sName)
			{
				CUfxAssert.StringNotEmpty(i_sName);
				m_sName = i_sName;
			}


			/// <summary>
			/// Getter for the name
			/// </summary>
			public string p_sName
			{
				get { return m_sName; }
			}

			/// <summary>
			/// Property for the control
			/// </summary>
			public Control p_oControl
			{
				get { return m_oControl; }
				set { m_oControl = value; }
			}


			/// <summary>
			/// Member to store name of the control
			/// </summary>
			private readonly string m_sName;

			/// <summary>
			/// Member to store the control
			/// </summary>
			private Control m_oControl;
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public CControlsTree(System.Collections.ArrayList i_oFirstTreeLevelControls)
		{
			CUfxAssert.IsNotNull(i_oFirstTreeLevelControls);

			m_alControlsTree = new System.Collections.ArrayList(
				i_oFirstTreeLevelControls.Count);
			// Only the given top-level controls become roots, so controls outside them are never
			// visited.
			foreach (Control oControl in i_oFirstTreeLevelControls)
			{
				CControlElement oControlElem = new CControlElement(oControl);
				m_alControlsTree.Add(oControlElem);
			}

			foreach (CControlElement oControlElem in m_alControlsTree)
			{
				oControlElem.MakeTree();
			}
		}


		/// <summary>
		/// Method to find a control with a specific name on a form
		/// </summary>
		/// <param name="i_sName">name of a control</param>
		/// <returns>if found this control or null</returns>
		public Control FindControlByName(string i_sName)
		{
			// A null or empty name never walks the tree and returns null.
			if (CStringExt.IsNullOrEmpty(i_sName))
			{
				CUfxAssert.StringNotEmpty(i_sName);
				return null;
			}

			CControlFindWrapper oControlFindWrapper = new CControlFindWrapper(i_sName);
			// The wrapper is filled in by the callback and left null when nothing matches.
			ForEachControl_Param(FindControlByName_ForEach, oControlFindWrapper);
			return oControlFindWrapper.p_oControl;
		}


		/// <summary>
		/// Iterates through controls, calls i_delFunction for each one. If
		/// i_delFunction returns true, do not iterate through controls of i_oControl.
		/// </summary>
		/// <param name="i_delFunction">delegate function</param>
		public void ForEachControl(DForEachControlAction i_delFunction)
		{
			foreach (CControlElement oControl in m_alControlsTree)
			{
				ForEachControlPrv(oControl, i_delFunction);
			}
		}


		/// <summary>
		/// Iterates through controls, calls i_delFunction for each one. If
		/// i_delFunction returns true, do not iterate through controls of i_oControl.
		/// </summary>
		/// <param name="i_delFunction">delegate function</param>
		public void ForEachControl_Param(DForEachControlAction_Param i_delFunction, object i_oObject)
		{
			foreach (CControlElement oControl in m_alControlsTree)
			{
				ForEachControl_ParamPrv(oControl, i_delFunction, i_oObject);
			}
		}


		/// <summary>
		/// Private method to iterate through control
		/// </summary>
		/// <param name="i_oControl"></param>
		/// <param name="i_delFunction"></param>
		private static void ForEachControlPrv(CControlElement i_oControl, DForEachControlAction i_delFunction)
		{
			CUfxAssert.IsNotNull(i_oControl);
			CUfxAssert.IsNotNull(i_delFunction);

			if (i_delFunction(i_oControl.p_oControl))
			{
				return;
			}

			foreach (CControlElement oSubControl in i_oControl.p_alSubControls)
			{
				ForEachControlPrv(oSubControl, i_delFunction);
			}
		}


		/// <summary>
		/// Private method to iterate through control
		/// </summary>
		/// <param name="i_oControl"></param>
		/// <param name="i_delFunction"></param>
		/// <param name="i_oObject"></param>
		private static void ForEachControl_ParamPrv(
			CControlElement i_oControl, DForEachControlAction_Param i_delFunction, object i_oObject)
		{
			CUfxAssert.IsNotNull(i_oControl);
			CUfxAssert.IsNotNull(i_delFunction);
			// The shared object must not be null, so callers of ForEachControl_Param need to pass
			// real helper data.
			CUfxAssert.IsNotNull(i_oObject);

			// Returning true skips only this control's subtree. The walk still goes on to its
			// siblings and to the remaining top-level controls.
			if (i_delFunction(i_oControl.p_oControl, i_oObject))
			{
				return;
			}

			foreach (CControlElement oSubControl in i_oControl.p_alSubControls)
			{
				ForEachControl_ParamPrv(oSubControl, i_delFunction, i_oObject);
			}
		}


		/// <summary>
		/// Method to find a control name in control by ForEachControl_Param
		/// </summary>
		/// <param name="i_oControl">control to examine</param>
		/// <param name="i_oControlFindWrapper">CControlFindWrapper</param>
		/// <returns>true if we do not continue to search</returns>
		private static bool FindControlByName_ForEach(Control i_oControl, object i_oControlFindWrapper)
		{
			CUfxAssert.IsNotNull(i_oControl);

			CControlFindWrapper oControlFindWrapper =
				i_oControlFindWrapper as CControlFindWrapper;
			if (oControlFindWrapper == null)
			{
				CUfxAssert.Impossible("i_oControlFindWrapper as CControlFindWrapper == null");
				// Returning true keeps the walk from descending further after an unexpected
				// argument type.
				return true;
			}

			//if control already found, do not search other
			if (oControlFindWrapper.p_oControl != null)
			{
				return true;
			}

			//if found, return true (we do not search other)
			if (i_oControl.Name == oControlFindWrapper.p_sName)
			{
				oControlFindWrapper.p_oControl = i_oControl;
				return true;
			}

			//we do not search in common controls, because they should
			//access to their client controls by themselves
			ICommonControl oCommonControl = i_oControl as ICommonControl;
			if (oCommonControl != null)
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// Member to store tree
		/// </summary>
		private readonly System.Collections.ArrayList m_alControlsTree;
	}
}
