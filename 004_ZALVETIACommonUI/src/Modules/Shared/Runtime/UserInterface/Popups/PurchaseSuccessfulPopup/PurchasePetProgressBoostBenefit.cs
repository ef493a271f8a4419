/*
 * Turns a purchased pet progress boost duration into text on a tile, leaving the wording to the
 * ToMinutesOrHoursDurationWord extension. Like the other tiles, it resolves the size-state
 * control, the inner "ContainerSize" node and one text node in InitializeComponents. It then
 * offers bigIcon and smallIcon switching and removal of the inner container for use in another
 * layout.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using System;

    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Slots.Common.Utils;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [SceneResource("Popups/General/ItemPurchasePetProgressBoost.object")]
    public class PurchasePetProgressBoostBenefit : UiControl, IPurchaseBenefit
    {
        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
        }

        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _treatPoints;

        public PurchasePetProgressBoostBenefit(AbstractNode rootNode) : base(rootNode)
        {

        }

        public void PostInitialize(TimeSpan duration)
        {
            // The extension is called with 1 as its argument, and its whole result replaces the
            // text of the node found as "TreatPoints"; nothing else on the tile changes.
            _treatPoints.TextRenderer.Text = duration.ToMinutesOrHoursDurationWord(1);
        }

        public ContainerNode ExtractContainer()
        {
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        public void SizeStatesContainer_BigIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon); }
        public void SizeStatesContainer_SmallIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon); }

        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _treatPoints = _containerSize.FindById<BitmapTextNode>("TreatPoints");

            base.InitializeComponents();
        }
    }
}
