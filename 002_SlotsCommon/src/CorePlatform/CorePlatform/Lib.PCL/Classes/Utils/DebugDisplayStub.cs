/*
 * No-op IDebugDisplay: it reports no debug lines, discards added lines and ignores updates, and
 * ShowRunningLog only stores its value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Slots.Common.Utils
{
	public class DebugDisplayStub : IDebugDisplay
	{
		#region Implementation of IDebugDisplay



		/// <summary>
		/// Has no awaits, so the task completes at once with an empty sequence.
		/// </summary>
		public async Task<IEnumerable<string>> GetDebugLines()
		{
			 return Enumerable.Empty<string>();
		}

		public void AddLine(string line)
		{
			// do nothing.
		}

		public bool ShowRunningLog { get; set; }

		public void Update(Monosyne.GameTime time)
		{
			// do nothing.
		}

		#endregion
	}
}
