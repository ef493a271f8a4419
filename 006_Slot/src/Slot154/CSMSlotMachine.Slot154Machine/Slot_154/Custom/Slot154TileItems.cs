/*
 * Tile collection for this slot: the base class calls GetTile for each position, and this override
 * makes every tile a Slot154TileItem.
 */
using TelmeRia.Slot.Components.BreakingTiles;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    internal class Slot154TileItems : BaseTileItems<ITileItem>
    {
        protected override ITileItem GetTile(AbstractNode gameScene, IReelsConfig reelConfig, int position,
            ControlNode scene, ControlNode sceneUpper, SoundPlayerNode sound)
        {
            return new Slot154TileItem(gameScene, reelConfig, position, scene, sceneUpper, sound);
        }
    }
}
