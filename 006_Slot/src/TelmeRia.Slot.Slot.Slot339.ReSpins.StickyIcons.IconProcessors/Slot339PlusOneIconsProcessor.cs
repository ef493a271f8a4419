/*
 * Reveals plus-one icons in the current view reels that are not already sticky. For each one it
 * adds a respin to the panel counter and starts the icon's animation and disappear sound without
 * awaiting them. It swaps the symbol in the engine and in the response's ViewReels for its mapped
 * id, then waits the configured reveal delay. Icons are therefore processed strictly one at a
 * time, paced by that delay rather than by the animation.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Sounds;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.IconProcessors
{
    public class Slot339PlusOneIconsProcessor
    {
        private readonly IFramePulse _framePulse;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot339IconsConfig _iconsConfig;
        private readonly Slot339ReSpinPanel _reSpinPanel;
        private readonly Slot339StickyIconsHolder _stickyIconsHolder;
        private readonly Slot339ReSpinSoundController _soundController;

        public Slot339PlusOneIconsProcessor(
            IFramePulse framePulse,
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            Slot339IconsConfig iconsConfig,
            Slot339ReSpinPanel reSpinPanel,
            Slot339StickyIconsHolder stickyIconsHolder,
            Slot339ReSpinSoundController soundController
            )
        {
            _framePulse = framePulse;
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _reSpinPanel = reSpinPanel;
            _stickyIconsHolder = stickyIconsHolder;
            _soundController = soundController;
        }

        public async Task ProcessIconsAsync(CancellationToken token)
        {
            var plusOnesIcons = GetPlusOneIcons();
            // Visit all PLusIcons one by one
            foreach (var plusOnesIcon in plusOnesIcons)
            {
                // The counter rises by one for each plus-one icon, before its animation starts.
                _reSpinPanel.UpdateReSpinCounter(_reSpinPanel.CurrentReSpins + 1);

                var engine = _multiReelEngine.ReelEngines[plusOnesIcon.Line + 4];
                // Row 0 of that engine's reel is the one symbol for this cell.
                var entity = engine.GetForceStopedEntity(plusOnesIcon.Reel, 0);

                //Play anim and sound for plus one icon
                _framePulse.StartActionAsync(new ParallelInterval(
                    new LazyTaskAction(t => engine.StartAnimationAsync(entity, "anim", token), token),
                    new Monosyne.Actions.FuncIntervalAction(_soundController.PlayPlusOneDissapearSound, true))
                );

                //Replace all nessesary icons
                engine.ForceSetIconId(plusOnesIcon.Reel, 0, _iconsConfig.IconPlusOneMapping[plusOnesIcon.DrawableIndex]);
                // The response's ViewReels is also rewritten, so code that later reads ViewReels
                // (such as the sticky initializer) sees the mapped icon instead of the plus-one.
                _responseProvider.Current.ViewReels[plusOnesIcon.Reel][plusOnesIcon.Line] = _iconsConfig.IconPlusOneMapping[plusOnesIcon.DrawableIndex];

                //Wait for next animationm
                await GameTimer.Wait(_iconsConfig.PlusOneIconRevealDelay, _framePulse, token);
            }
        }

        //Hepers
        private IEnumerable<IconIndex> GetPlusOneIcons()
        {
            // This is a lazy iterator, read while ProcessIconsAsync rewrites ViewReels. Each write
            // lands on a cell that has already been yielded, so later cells are still read as they
            // were.
            var viewReels = _responseProvider.Current.ViewReels;

            for (var reel = 0; reel < viewReels.Count; reel++)
            {
                for (var line = 0; line < viewReels[reel].Count; line++)
                {
                    // ViewReels is indexed [reel][line]; cells already held as sticky are skipped
                    // so they are not revealed twice.
                    if (_iconsConfig.PlusOneIcons.Contains(viewReels[reel][line]) &&
                        !_stickyIconsHolder.ContainsIcon(new Point(reel, line)))
                    {
                        yield return new IconIndex(reel, line, viewReels[reel][line], true);
                    }
                }
            }
        }
    }
}
