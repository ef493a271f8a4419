/*
 * Formats a reel travelers booster duration into one text with its unit and shows it on a tile
 * that can switch between big and small icon sizes. Its nodes are resolved in
 * InitializeComponents, after which ExtractContainer can give the inner container to a caller.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using System;

    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [SceneResource("Popups/General/ReelTravelersSpeedBooster.object")]
    public class PurchaseReelTravelersBoosterBenefit : UiControl, IPurchaseBenefit
    {
        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
        }

        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _reelTravelersBooster;

        public PurchaseReelTravelersBoosterBenefit(AbstractNode rootNode) : base(rootNode)
        {

        }

        public void PostInitialize(TimeSpan duration)
        {
            // Exactly one hour gives "1 Hr". Other spans below two hours are shown in minutes, so
            // 90 min gives "90 Mins" and 45 min gives "45 Mins". From two hours on, hours are
            // rounded to two decimals, so 2 h 30 min gives "2.5 Hrs".
            if (duration.TotalHours == 1)
            {
                _reelTravelersBooster.TextRenderer.Text = $"{Math.Round(duration.TotalHours, 2)} Hr";
            }
            else if (duration.TotalHours < 2)
            {
                // Rounding to two places keeps spans with seconds short, e.g. 90 min 20 s reads
                // "90.33 Mins".
                _reelTravelersBooster.TextRenderer.Text = $"{Math.Round(duration.TotalMinutes, 2)} Mins";
            }
            else
            {
                _reelTravelersBooster.TextRenderer.Text = $"{Math.Round(duration.TotalHours, 2)} Hrs";
            }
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
            _reelTravelersBooster = _containerSize.FindById<BitmapTextNode>("reelTravelersBooster");

            base.InitializeComponents();
        }
    }
}
