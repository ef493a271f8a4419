/*
 * Maps a level number onto state machine events of the firework's root node: idle_N to stand,
 * win_N to explode and default to hide.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
    /// <summary>
    /// The firework of slot 269 on a reel cell: stands at its level, explodes with the level's win, then hides.
    /// </summary>
    [NotUniquePerMoment(30)]
    [SlotResourceAttribute("slot/sticky_icons/firework.object")]
    public class Slot269FireworkUiControl : UiControl
    {
        private ControlNode _root;

        public Slot269FireworkUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode)_sceneObject;
        }

        public void Show(int level)
        {
            // Level 3 posts "idle_3"; any int is appended as is.
            _root.PostStateMachineEvent("idle_" + level);
        }

        public Task WinAsync(int level)
        {
            // Unlike Show and Hide, this returns the task of the posted event, so the explosion
            // can be awaited.
            return _root.PostStateMachineEventAsync("win_" + level);
        }

        public void Hide()
        {
            _root.PostStateMachineEvent("default");
        }
    }
}
