/*
 * Mini-map character marker loaded from its scene resource; it adds no behaviour of its own, and
 * the item factory creates it and sets its position.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls
{
    [NotUniquePerMoment(1)]
    [SceneResource("game310/slot/popups/minimap/character.object")]
    public class Slot310CharacterMiniMapUiControl: UiControl
    {
        public Slot310CharacterMiniMapUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
