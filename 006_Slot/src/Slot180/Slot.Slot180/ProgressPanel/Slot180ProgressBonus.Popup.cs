using TelmeRia.Slot.ScatterGameSelector;

namespace TelmeRia.Slot.Slot.Slot180.ProgressPanel
{
    internal partial class Slot180ProgressBonus
    {
        // Guess: the popup's buttons are named as the other scatter popups' of this scene (item_0...), one a multiplier.
        private const string ButtonNamePattern = "item_{0}";

        private Slot180ScatterPopup CreatePopup(double averageBet)
        {
#pragma warning disable CS0618 // the bonus shows the popup at once, as the other progress popups do
            var popup = UiControlFactory.CreateAndInitialize<Slot180ScatterPopup>();
            popup.PostInitialize(MiniGameRequestor.SendScatterRequestAsync, new ScatterPopupConfigurationDto
            {
                TotalBet = (long)averageBet,
                ButtonCount = Slot180Constants.MinigamePossbileMultipliers.Count,
                ButtonNamePattern = ButtonNamePattern
            });
#pragma warning restore CS0618
            return popup;
        }
    }
}
