/*
 * Frenzy background configuration with a holder name, three mode ids and a map from mode to state,
 * plus a controller that switches the background to a named state.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Background;

public interface IFrenzyBackgroundConfig
{
    string BackgroundHolder { get; set; }
    int BaseGameModeId { get; set; }
    int FreeSpinModeId { get; set; }
    int FrenzyModeId { get; set; }
    Dictionary<int, string> ModesToStatesMapping { get; set; }
}

public interface IFrenzyBackgroundController
{
    void ChangeBackground(string state);
}
