/*
 * Mutable grid position and layer of a palace trophy item.
 */
namespace ZALVETIA.Common.UI.Model.Palace
{
	public class PalaceTrophyItemPositionData
	{
		public int PositionX { get; set; }
		public int PositionY { get; set; }
		public int LayerNumber { get; set; }
	}
}
