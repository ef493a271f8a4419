using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot262.StickyIcons
{
    /// <summary>
    /// The scene of a sticky icon of slot 262, loaded by name from the slot's sticky icons (as slot 264's). Guess: the
    /// resource path is 264's.
    /// </summary>
    [DynamicSlotResource("slot/sticky_icons/{sticky_icons}.object")]
    internal class Slot262StickyIconUiControl : UiControl
    {
        public Slot262StickyIconUiControl([NotNull] AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
