/*
 * Adds a level to the base level item. Setting a level both changes the animation state name that
 * the base reads and posts that state to the scene immediately.
 */
using TelmeRia.Slot.Slot.Slot154.BreakingTiles;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso.RendererNodes;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    internal class Slot171LevelItem : Slot154LevelItem, ILevelItemWithLevel
    {
        private string _animState;

        protected override string AnimState => _animState;

        public Slot171LevelItem(ControlNode scene, SoundPlayerNode sound, int index, ContainerNode targetHolder)
            : base(scene, sound, index, targetHolder)
        {
        }

        public void SetLevel(int level)
        {
            // Level 2 gives "tier2", which AnimState then returns. It is null until SetLevel is
            // first called.
            _animState = $"tier{level}";
            _scene.PostStateMachineEvent(_animState);
        }
    }
}
