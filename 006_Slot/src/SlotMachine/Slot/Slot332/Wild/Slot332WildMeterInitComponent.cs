/*
 * Prepares the wild meters when the component initializes. After base initialization, it fills the
 * counters from bet-specific progress, shows the free spins wild meter, and then applies
 * highlighting for the current total feature value. Highlighting runs last, so its per-meter
 * HighLight or Show call comes after the counters are set and the meter is shown.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot332.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot332.Wild
{
    public class Slot332WildMeterInitComponent : SlotComponent
    {
        private readonly GameFeatureManager _featureManager;
        private readonly Slot332HighlightWildMeterController _highlightWildMeterController;
        private readonly Slot332WildProgressionController _progressionController;
        private readonly Slot332FreeSpinsWildMeterController _wildMeterController;

        public Slot332WildMeterInitComponent(
            GameFeatureManager featureManager,
            Slot332HighlightWildMeterController highlightWildMeterController,
            Slot332WildProgressionController progressionController,
            Slot332FreeSpinsWildMeterController wildMeterController)
        {
            _featureManager = featureManager;
            _highlightWildMeterController = highlightWildMeterController;
            _progressionController = progressionController;
            _wildMeterController = wildMeterController;
        }
        
        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            // Takes the total feature value as the bet, so the counters show the progress stored
            // for that bet, or the defaults if none is stored.
            _progressionController.SetInitialProgression();
            _wildMeterController.Show();
            _highlightWildMeterController.HighlightIfNeed(_featureManager.TotalFeatureValue);
        }
    }
}
