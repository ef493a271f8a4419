/*
 * Creates leveled tiles for machine 171 and applies one level to all of them. It also builds the
 * animation that flashes the tiles when a new level begins.
 */
using ReelsEngine;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso.RendererNodes;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using TelmeRia.Slot.Components.BreakingTiles;
using TelmeRia.Slot.Actions;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    internal class Slot171TileItems : BaseTileItems<ITileItemWithLevel>, ITileItemsWithLevel
    {
        protected override ITileItemWithLevel GetTile(AbstractNode gameScene, IReelsConfig reelConfig, int position, ControlNode scene, ControlNode sceneUpper, SoundPlayerNode sound)
        {
            // Each tile created is a leveled tile, so SetLevel can be called on every item in
            // Tiles.
            return new Slot171TileItem(gameScene, reelConfig, position, scene, sceneUpper, sound);
        }

        public void SetLevel(int level)
        {
            foreach (var tile in Tiles)
                tile.SetLevel(level);
        }

        public AbstractIntervalAction GetNewLevelAnimation(int level)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            // The level is set before the sequence is built, so every Reset in the flashing uses
            // the new level's states.
            SetLevel(level);

            // Two rounds of reset, 500 ms, hide and 500 ms, take 2000 ms in total. The final Reset
            // leaves the tiles shown.
            for (int i = 0; i < 2; i++)
            {
                actions.Add(new FuncIntervalAction(Reset, true));
                actions.Add(new DelayAction(500f));
                actions.Add(new FuncIntervalAction(Hide, true));
                actions.Add(new DelayAction(500f));
            }

            actions.Add(new FuncIntervalAction(Reset, true));

            return new SequenceInterval(actions);
        }
    }
}
