/*
 * Mutable current bet and progressive mode; the progressive helper reads both to choose the
 * repository and the bet item.
 */
namespace TelmeRia.Slot.Slot.Slot321.FeatureBet;

public class Slot321ProgressiveByBetSlotStateModel {
    public double CurrentBetValue { get; private set; }
    public Slot321ProgressiveByBetMode CurrentMode { get; private set; }

    public void SetBet(double value) => CurrentBetValue = value;

    public void SetCurrentMode(Slot321ProgressiveByBetMode mode) {
        CurrentMode = mode;
    }
}
