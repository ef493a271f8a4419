/*
 * Builds the animation for the last jackpot won. It plays that panel item's win action, waits the
 * configured delay, then plays the respin controller's win animations for the same jackpot. With
 * no jackpot won, it returns a zero-length action, so callers can always run the result.
 * StopAnimations returns every panel item to its default state.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Slot.Slot.Slot253.Respin;
    using Monosyne.Actions.Interval;

    public class Slot253JackpotWinAnimationProvider
    {
        private readonly Slot253Config _config;
        private readonly ILastJackpotWonProvider _lastJackpot;
        private readonly ISlot253RespinController? _controller;
        private readonly IJackpotPanel<Slot253JackpotPanelItem> _panel;

        public Slot253JackpotWinAnimationProvider(
            IJackpotPanel<Slot253JackpotPanelItem> panel,
            ISlot253RespinController? controller,
            ILastJackpotWonProvider lastJackpot,
            Slot253Config config)
        {
            _panel = panel;
            _config = config;
            _controller = controller;
            _lastJackpot = lastJackpot;
        }

        public void StopAnimations()
        {
            foreach (var item in _panel.Items)
            {
                item.StopAnimation();
            }
        }

        public AbstractIntervalAction GetWinAnimation()
        {
            if (_lastJackpot.Exist)
            {
                var jackpotId = _lastJackpot.Id;
                // The panel is indexed by the jackpot id, so item positions must match jackpot
                // ids.
                var panelAnimation = _panel[jackpotId].GetWinAction();
                var jackpotAnimation = _controller.GetWinAnimations(jackpotId);
                return new SequenceInterval(
                    panelAnimation,
                    new EmptyIntervalAction((float)_config.JackpotsWinDelay),
                    jackpotAnimation);
            }

            return new EmptyIntervalAction(0);
        }
    }
}
