/*
 * Flies a progress object from a winning icon to a target node. It first picks a holder node by
 * free-spins mode index and a visual state from the chest mappings in the progression config. The
 * fly object is created by the factory and attached to the holder. Its state change and its fly
 * action then run in parallel on the frame pulse, and the node is always removed from the holder
 * afterwards. On scatter spins the previous mode is used, so the fly lands in the holder of the
 * mode that was playing.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly
{
    public class Slot376FlyProgressProcessor : ISlot237FlyProgressProcessor
    {
        private readonly ISlot376FlyProgressFactory _flyControlFactory;
        private readonly ISlot376ProgressionConfig _progressionConfig;
        private readonly ISlot376FlyHolderProvider _holderProvider;
        private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;
        private readonly IFramePulse _pulse;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot376FlyProgressProcessor(
                ISlot376FlyProgressFactory flyControlFactory,
                IFramePulse pulse,
                ISlot376ProgressionConfig progressionConfig,
                ISlot376FlyHolderProvider holderProvider,
                ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider,
                IResponseProvider<SpinResponse> responseProvider)
        {
            _flyControlFactory = flyControlFactory;
            _pulse = pulse;
            _progressionConfig = progressionConfig;
            _holderProvider = holderProvider;
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
            _responseProvider = responseProvider;
        }

        public async Task MoveProgressToAsync(IconIndex icon, AbstractNode target, CancellationToken token)
        {
            // Cancellation is checked before any node is created, so a cancelled call leaves the
            // holder unchanged.
            token.ThrowIfCancellationRequested();

            // A scatter response selects the previous mode and any other response the current one.
            // Either way, EngineMode minus one turns it into a holder index.
            var fsMode = _responseProvider.Current.IsScatter ? _freeSpinsInfoProvider.GetPreviousMode().EngineMode - 1
                : _freeSpinsInfoProvider.GetCurrentMode().EngineMode - 1;

            // A negative index is clamped to zero. For example, EngineMode 0 gives -1, which
            // becomes holder 0.
            if (fsMode < 0)
            {
                fsMode = 0;
            }
            
            var flyHolder = _holderProvider.GetFlyHolder(fsMode);
            // chestId is the first mapping entry whose icon list contains the icon's
            // DrawableIndex. It is -1 when no entry matches.
            var chestId = _progressionConfig.IconsToChestMapping.FirstIndexOf(x => x.Value.Contains(icon.DrawableIndex));
            // The same index selects the fly state, so the two mappings must stay aligned entry by
            // entry. An icon with no chest gets "show".
            var flyState = chestId != -1 ? _progressionConfig.IconsToFlyStateMapping[chestId] : "show";
            
            var flyObjectControl = await _flyControlFactory.CreateFlyAsync(icon, token).WithCancellation(token);

            // The node is attached only after creation has finished, so a cancelled or failed
            // creation adds nothing to the holder.
            flyHolder.AddChild(flyObjectControl.Node);

            try
            {
                // The state change and the fly action run as one parallel interval, with the
                // duration taken from FlyDuration.
                await _pulse.StartActionSafeAsync(new ParallelInterval(
                    new FuncIntervalAction(() => flyObjectControl.SetState(flyState)),
                    flyObjectControl.GetFlyAction(target, _progressionConfig.FlyDuration)
                ), token).WithCancellation(token);
            }
            finally
            {
                // The node is removed in finally, so completion, cancellation and failure all
                // detach the fly object from the holder.
                flyHolder.RemoveChild(flyObjectControl.Node);
            }
        }
    }
}
