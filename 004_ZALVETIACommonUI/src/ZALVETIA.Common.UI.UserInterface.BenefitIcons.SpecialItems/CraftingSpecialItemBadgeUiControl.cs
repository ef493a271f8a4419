/*
 * Switches a crafting item badge between its special and regular looks by sending one of two
 * events to the state machine of the ItemCrafting node. That node is found by id when the control
 * initialises.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.SpecialItems
{
    /// <summary>
    /// The badge of a crafting item: special or regular.
    /// </summary>
    [SceneResource("Crafting/SpecialItems/craftingSpecialItemBadge.object")]
    [NotUniquePerMoment(20)]
    public class CraftingSpecialItemBadgeUiControl : UiControl
    {
        /// <summary>
        /// Event names accepted by the ItemCrafting state machine; the two methods below send them.
        /// </summary>
        public static class States
        {
            public const string Special = "special";
            public const string Regular = "regular";
        }

        protected ControlNode _itemCrafting;

        public CraftingSpecialItemBadgeUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// _itemCrafting stays null until InitializeComponents has run, so call these only after
        /// initialisation.
        /// </summary>
        public void ItemCrafting_Special() => _itemCrafting.StateMachine.SendEvent(States.Special);
        public void ItemCrafting_Regular() => _itemCrafting.StateMachine.SendEvent(States.Regular);

        protected override void InitializeComponents()
        {
            _itemCrafting = _sceneObject.FindById<ControlNode>("ItemCrafting");
            base.InitializeComponents();
        }
    }
}
