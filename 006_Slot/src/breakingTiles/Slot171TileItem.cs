/*
 * Adds a level to each base tile. The level only changes which state names the base tile will post
 * later, while a highlight is posted to the upper scene immediately.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso.RendererNodes;
using ReelsEngine;
using TelmeRia.Slot.Slot.Slot154.BreakingTiles;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    internal class Slot171TileItem : Slot154TileItem, ITileItemWithLevel
    {
        public Slot171TileItem(AbstractNode gameScene, IReelsConfig reelConfig, int position, ControlNode scene, ControlNode upperScene, SoundPlayerNode sound)
            : base(gameScene, reelConfig, position, scene, upperScene, sound)
        {
        }

        public void Highlight(int level)
        {
            // Level 3 posts "restore_3" to the upper scene node.
            _upperScene.PostStateMachineEvent($"restore_{level}");
        }

        /// <summary>
        /// Nothing is posted here. For level 2, later shows use "level_2" and animations use
        /// "anim_2".
        /// </summary>
        public void SetLevel(int level)
        {
            _showState = $"level_{level}";
            _animState = $"anim_{level}";
        }
    }
}
