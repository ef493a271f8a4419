/*
 * Event object that carries the ExtraWinType of a palace extra win.
 */
using TelmeRia.Core.ReelNetAPI;

namespace ZALVETIA.Common.UI.Model.Palace
{
	public class PalaceExtraWinOccuredEvent
	{
		public PalaceExtraWinOccuredEvent(ExtraWinType winType)
		{
			ExtraWinType = winType;
		}

		public ExtraWinType ExtraWinType { get; }
	}
}
