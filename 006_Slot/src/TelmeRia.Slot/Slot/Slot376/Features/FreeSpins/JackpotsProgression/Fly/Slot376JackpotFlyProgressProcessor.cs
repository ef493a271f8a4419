/*
 * Runs one jackpot fly from its start to its removal. It chooses the fly holder from the current
 * free spins mode and finds the target holder by formatting the jackpot id. It picks the fly's
 * state from the config mapping, or "show" when the id is not mapped. It then creates the fly,
 * adds it to the holder, plays the state change and the move in parallel, and takes the fly out of
 * the holder again, even on cancellation or failure.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression.Fly
{
    /// <summary>
    /// Flies a revealed jackpot icon's fly object to its jackpot's progression (the progression config's red jackpot
    /// holder), in the fly holder of the current free spins mode, as the chests' fly processor does.
    /// </summary>
    public class Slot376JackpotFlyProgressProcessor : ISlot376JackpotFlyProgressProcessor
    {
        private readonly ISlot376JackpotFlyProgressFactory _flyFactory;
        private readonly ISlot376ProgressionConfig _progressionConfig;
        private readonly ISlot376FlyHolderProvider _holderProvider;
        private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IFramePulse _pulse;

        public Slot376JackpotFlyProgressProcessor(
            ISlot376JackpotFlyProgressFactory flyFactory,
            ISlot376ProgressionConfig progressionConfig,
            ISlot376FlyHolderProvider holderProvider,
            ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider,
            ISlotSceneProvider slotSceneProvider,
            IFramePulse pulse)
        {
            _flyFactory = flyFactory;
            _progressionConfig = progressionConfig;
            _holderProvider = holderProvider;
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
            _slotSceneProvider = slotSceneProvider;
            _pulse = pulse;
        }

        public async Task MoveProgressToAsync(int jackpotId, Slot376ScatterUiControl scatterIcon, CancellationToken token)
        {
            // Cancellation is checked before any scene lookup or fly creation is done.
            token.ThrowIfCancellationRequested();

            // The engine mode is 1-based and the holder index 0-based. EngineMode 2 gives holder
            // 1; no current mode gives (1) - 1 = 0; and EngineMode 0 gives -1, which the next line
            // raises to 0.
            var fsMode = (_freeSpinsInfoProvider.GetCurrentMode()?.EngineMode ?? 1) - 1;
            var flyHolder = _holderProvider.GetFlyHolder(fsMode < 0 ? 0 : fsMode);
            var target = _slotSceneProvider.SlotScene.FindById<ContainerNode>(
                string.Format(_progressionConfig.RedJackpotHolderFormat, jackpotId));
            // A jackpot id without an entry in the mapping flies in the default "show" state.
            var flyState = _progressionConfig.RedFreeSpinJackpotIconsToFlyStateMapping.TryGetValue(jackpotId, out var state)
                ? state
                : "show";

            var fly = await _flyFactory.CreateFlyAsync(scatterIcon, flyHolder, token).WithCancellation(token);
            // The fly is added only after creation succeeds, so a cancelled creation leaves
            // nothing in the holder to remove.
            flyHolder.AddChild(fly.Node);

            try
            {
                // The state change is an instant function action that runs alongside the fly
                // action, so the fly takes its look as it starts moving for FlyDuration.
                await _pulse.StartActionSafeAsync(new ParallelInterval(
                    new FuncIntervalAction(() => fly.SetState(flyState)),
                    fly.GetFlyAction(target, _progressionConfig.FlyDuration)
                ), token).WithCancellation(token);
            }
            finally
            {
                // Runs on every exit from the await, so a cancelled or failed fly never stays in
                // the holder.
                flyHolder.RemoveChild(fly.Node);
            }
        }
    }
}
