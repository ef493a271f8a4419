using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot129.ProgressPanel
{
    /// <summary>The progress panel of 129 and the machines built on it (135, 140): the common panel on 129's view.</summary>
    internal class Slot129ProgressPanel : ProgressPanel<Slot129ProgressPanelView>
    {
        public Slot129ProgressPanel(Slot129ProgressPanelView view, List<int> progressIcons) : base(view, progressIcons)
        {
        }

        /// <summary>After the panel's bonus: the view shows the progress the bonus left (a full panel starts again).</summary>
        public void BonusFinished(SpinResult spinResult, ProgressiveState progressiveState)
        {
            var icons = spinResult.viewReels != null && _progressIcons.Count > 0
                ? spinResult.viewReels.Find(_progressIcons).ToList()
                : new List<IconIndex>();
            Current = progressiveState.currentProgress;
            _view.BonusFinished(Current, progressiveState.progressiveSize, progressiveState.coinsPrizePool, icons);
        }
    }
}
