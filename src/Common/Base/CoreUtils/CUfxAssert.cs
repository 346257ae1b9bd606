using System.Diagnostics;

namespace Telviro.Common.Base.CoreUtils
{
	/// <summary>
	/// Class with the framework's checks. A failed check is reported through
	/// Debug.Fail and does not throw: the caller goes on after it.
	/// </summary>
	public static class CUfxAssert
	{
		/// <summary>
		/// Checks that the object is set
		/// </summary>
		/// <param name="i_oObject">object to check</param>
		public static void IsNotNull(object i_oObject)
		{
			Assert(i_oObject != null, "Object is null");
		}


		/// <summary>
		/// Checks that the object is not set
		/// </summary>
		/// <param name="i_oObject">object to check</param>
		public static void IsNull(object i_oObject)
		{
			Assert(i_oObject == null, "Object is not null");
		}


		/// <summary>
		/// Checks that the string is neither null nor empty
		/// </summary>
		/// <param name="i_sString">string to check</param>
		public static void StringNotEmpty(string i_sString)
		{
			Assert(!string.IsNullOrEmpty(i_sString), "String is null or empty");
		}


		/// <summary>
		/// Reports a state that should never be reached
		/// </summary>
		/// <param name="i_sDescription">what happened</param>
		public static void Impossible(string i_sDescription)
		{
			Debug.Fail("Impossible: " + i_sDescription);
		}


		/// <summary>
		/// Checks that a member is assigned once only, and with an object
		/// </summary>
		/// <param name="i_oCurrent">current value of the member</param>
		/// <param name="i_oNew">value to assign</param>
		public static void IsFirstAssignment_NotNull(object i_oCurrent, object i_oNew)
		{
			Assert(i_oCurrent == null, "Member is already assigned");
			Assert(i_oNew != null, "Assigned object is null");
		}


		/// <summary>
		/// Checks the condition
		/// </summary>
		/// <param name="i_bCondition">condition that should be true</param>
		/// <param name="i_sFormat">format of the failure message</param>
		/// <param name="i_aoArgs">arguments of the failure message</param>
		public static void Assert(bool i_bCondition, string i_sFormat, params object[] i_aoArgs)
		{
			if (!i_bCondition)
			{
				Debug.Fail(string.Format(i_sFormat, i_aoArgs));
			}
		}
	}
}
