using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199
{
    /// <summary>
    /// A card of slot 199's market: its root node (where the bought feature's particle starts), the press of its buy
    /// button and the accumulating of its feature (the states "buy" and "accumulate" are guesses).
    /// </summary>
    public class CardViewModel
    {
        private readonly ControlNode _buyButton;
        private readonly ControlNode _feature;

        public CardViewModel(ControlNode rootObject, ControlNode buyButton, ControlNode feature)
        {
            RootObject = rootObject;
            _buyButton = buyButton;
            _feature = feature;
        }

        public ControlNode RootObject { get; }

        public AbstractIntervalAction GetButtonBuyAction() => _buyButton?.PostStateMachineEventAndWait("buy") ?? new EmptyIntervalAction(0f);

        public AbstractIntervalAction GetFeatureAccumulateAction() => _feature?.PostStateMachineEventAndWait("accumulate") ?? new EmptyIntervalAction(0f);
    }
}
