using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    /// <summary>
    /// A progress panel: keeps the progress reached (<see cref="Current"/>) and shows it on its view, the balls
    /// flying from the progress icons of each spin (<see cref="_progressIcons"/>); full progress starts the bonus.
    /// </summary>
    internal class ProgressPanel<TView> : IProgressPanel where TView : IProgressPanelView
    {
        protected readonly TView _view;
        protected readonly List<int> _progressIcons;

        protected MachineEnvironment MachineEnvironment { get; private set; }

        public int Current { get; protected set; }

        public bool IsLocked { get; private set; }

        /// <summary>A panel that passed its full size skips the icons of the progress already counted.</summary>
        protected virtual bool IsNeedSkipNextIcon => false;

        public ProgressPanel(TView view, IEnumerable<int> progressIcons)
        {
            _view = view;
            _progressIcons = progressIcons?.ToList() ?? new List<int>();
        }

        public virtual void Initialize(ProgressiveState progressiveState, MachineEnvironment machineEnvironment)
        {
            MachineEnvironment = machineEnvironment;
            _view.Initialize(new ProgressPanelViewParameters(machineEnvironment));
            Current = progressiveState.currentProgress;
            _view.InitProgress(Current, progressiveState.progressiveSize, progressiveState.coinsPrizePool);
        }

        public virtual async Task<ProgressResult> UpdateProgressAsync(SpinResult spinResult, ProgressiveState progressiveState)
        {
            var result = new ProgressResult();
            var icons = spinResult.viewReels != null && _progressIcons.Count > 0
                ? spinResult.viewReels.Find(_progressIcons).ToList()
                : new List<IconIndex>();

            if (progressiveState.currentProgress == Current && icons.Count == 0)
            {
                return result;
            }

            Current = progressiveState.currentProgress;
            result.IsBonus = progressiveState.progressiveSize > 0 && Current >= progressiveState.progressiveSize;
            result.IsCoins = progressiveState.coinsPrizePool > 0;

            await _view.IncrementProgress(Current, progressiveState.progressiveSize, progressiveState.coinsPrizePool, icons);
            return result;
        }

        /// <summary>On a full panel: the icons of the progress past its end (the first <paramref name="next"/> ones).</summary>
        protected List<IconIndex> GetIconsToAnimate(List<IconIndex> icons, int next) => icons.Take(next).ToList();

        public virtual void SetLock(bool value)
        {
            IsLocked = value;
            _view.SetActive(!value);
        }

        public virtual void SkipAnimation()
        {
            _view.Skip();
        }

        public virtual void Reset(int size)
        {
            Current = 0;
            _view.InitProgress(0, size, 0);
        }
    }
}
