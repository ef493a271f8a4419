using System;

namespace TelmeRia.Slot.ScatterGameSelector
{
	/// <summary>
	/// Default settings for a scatter selection popup. The button names come from a pattern with a
	/// {0} placeholder, and there are three buttons by default; the start button begins disabled.
	/// </summary>
	public class ScatterPopupConfigurationDto
	{
		[Obsolete("Don't use it for V3 assets!")]
		public string ScenePath = "slot/popups/scatter/scene.object";

		[Obsolete("Don't use it for V3 assets!")]
		public bool IsShowFromCenter = true;

		[Obsolete("Don't use it for component from V3 namespace!")]
		public long TotalBet = -1;

		public int ButtonCount = 3;
		public string ButtonNamePattern = "item{0}";
		public string StartButtonNamePattern = "start";

		public bool StartButtonDisabledByDefault = true;
	}
}
