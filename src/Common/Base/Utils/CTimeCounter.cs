using System.Diagnostics;

namespace Telviro.Common.Base.Utils
{
	/// <summary>
	/// Counts the time from its creation
	/// </summary>
	public class CTimeCounter
	{
		/// <summary>
		/// Gets the time elapsed since the counter was made
		/// </summary>
		/// <returns>elapsed time in milliseconds, as text</returns>
		public string GetTimeString()
		{
			return m_oStopwatch.ElapsedMilliseconds + " ms";
		}


		/// <summary>
		/// Member to measure the time, started when the counter is made
		/// </summary>
		private readonly Stopwatch m_oStopwatch = Stopwatch.StartNew();
	}
}
