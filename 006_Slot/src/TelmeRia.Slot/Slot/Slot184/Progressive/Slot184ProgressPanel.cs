using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components.ProgressPanel;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot184.Progressive
{
    /// <summary>
    /// Slot 184's progress panel: one progress per item of the game stage (the progressives its component reads), fed by
    /// the stage's collectible icons (the config's CollectiblesIcons). A spin whose game stage is past the last one shown
    /// changes the stage (the view then plays the stage change and resets the items).
    /// </summary>
    internal class Slot184ProgressPanel : ProgressPanel<Slot184ProgressPanelView>
    {
        private readonly Slot184Config _config;
        private int _gameStage;

        public Slot184ProgressPanel(Slot184ProgressPanelView view, Slot184Config config) : base(view, null)
        {
            _config = config;
        }

        /// <summary>The common panel's start (one progressive state) is not 184's: its component starts it with all the stage's states.</summary>
        public override void Initialize(ProgressiveState progressiveState, MachineEnvironment machineEnvironment)
        {
        }

        public void Initialize(List<ProgressiveState> progressiveStates, MachineEnvironment machineEnvironment, SpinResult spinResult)
        {
            base.Initialize(progressiveStates.FirstOrDefault() ?? new ProgressiveState(), machineEnvironment);
            _gameStage = spinResult.gameStage;
            _view.InitProgresses(GetValues(progressiveStates), _gameStage, true);
        }

        public async Task Run(SpinResult spinResult, List<ProgressiveState> progressiveStates)
        {
            var stageChanged = spinResult.gameStage > _gameStage;
            var iconsStage = stageChanged ? spinResult.gameStage - 1 : spinResult.gameStage;
            var icons = spinResult.viewReels != null && iconsStage < _config.CollectiblesIcons.Count
                ? spinResult.viewReels.Find(_config.CollectiblesIcons[iconsStage]).ToList()
                : new List<IconIndex>();
            _gameStage = spinResult.gameStage;

            if (icons.Count == 0 && !stageChanged)
            {
                return;
            }

            await _view.IncrementProgressesAsync(GetValues(progressiveStates), icons, spinResult, stageChanged);
        }

        public void ChangeBackground(int gameStage)
        {
            _view.ChangeBackground(gameStage);
        }

        private static List<int> GetValues(List<ProgressiveState> progressiveStates)
        {
            return progressiveStates.Select(state => state?.currentProgress ?? 0).ToList();
        }
    }
}
