using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	public interface IBorderWalkArea
	{
		/// <summary>
		/// Specifies character spawn position near left border of the room in world coordinates.
		/// </summary>
		Vector2D LeftSpawnPosition { get; }

		/// <summary>
		/// Specifies character spawn position near right border of the room in world coordinates.
		/// </summary>
		Vector2D RightSpawnPosition { get; }

		/// <summary>
		/// Specifies character movement rectangle in world coordinates.
		/// </summary>
		Rectangle CharacterTemplateRectangle { get; }

		/// <summary>
		/// Specifies the height of the room with some space in last layer for small items.
		/// </summary>
		int RoomHeight { get; }

		/// <summary>
		/// Specifies the height of the layer with main building items like toggy so that small items could be placed behind them.
		/// </summary>
		int DistanceBetweenTogaLayers { get; }

		/// <summary>
		/// Specifies the height of the last layer that is reserved for must be big items.
		/// </summary>
		int SpecialItemsLayerHeight { get; }

		/// <summary>
		/// Specifies the shift from left border of starting rect of the room to player's avatar.
		/// </summary>
		int ShiftFromLeftBorder { get; }

		/// <summary>
		/// Specifies the shift from right border of starting rect of the room to player's avatar.
		/// </summary>
		int ShiftFromRightBorder { get; }
	}
}
