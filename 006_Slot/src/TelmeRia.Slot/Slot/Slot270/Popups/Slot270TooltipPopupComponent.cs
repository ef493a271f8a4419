using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot270.Popups
{
    /// <summary>
    /// Shows the tooltip of the watermark feature when the slot starts, in the state the feature has at the bet the
    /// player starts with (not in free spins). Guess: the start's counterpart of the sticky watermark component's
    /// tooltip at a bet change.
    /// </summary>
    public class Slot270TooltipPopupComponent : SlotComponent
    {
        private readonly Slot270TooltipPopupController _tooltipPopupController;
        private readonly IDenominationFeatureStateProvider _featureStateProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private ISlotGame _graphicsSlotGame;

        public Slot270TooltipPopupComponent(Slot270TooltipPopupController tooltipPopupController,
            IDenominationFeatureStateProvider featureStateProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _tooltipPopupController = tooltipPopupController;
            _featureStateProvider = featureStateProvider;
            _responseProvider = responseProvider;
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _graphicsSlotGame = context.GraphicsSlotGame;
            _graphicsSlotGame.SlotStarted += OnSlotStarted;
        }

        public override void Unsubscribe()
        {
            if (_graphicsSlotGame != null)
            {
                _graphicsSlotGame.SlotStarted -= OnSlotStarted;
            }
            base.Unsubscribe();
        }

        private void OnSlotStarted()
        {
            if (_responseProvider.Current.FreeSpins.Count > 0)
            {
                return;
            }
            var animationState = _featureStateProvider.IsDenominationFeatureActive() ? "active" : "inactive";
            _tooltipPopupController.ShowPopupAsync("anim", animationState);
        }
    }
}
