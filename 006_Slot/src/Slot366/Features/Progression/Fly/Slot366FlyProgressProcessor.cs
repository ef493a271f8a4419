/*
 * Moves one flying item from an icon to a target node. The fly state is taken from
 * IconsToFlyStateMapping at the position of the first IconsToChestMapping entry whose value
 * contains the icon's drawable index, or is "show" when no entry matches. The fly is created
 * through the factory and added to the shared holder. It then runs the state change and the flight
 * in parallel on the frame pulse, and is always taken out of the holder in a finally block.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot366.Configs;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using IconIndex = TelmeRia.Core.BaseGame.IconIndex;

namespace TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly
{
    public class Slot366FlyProgressProcessor : ISlot237FlyProgressProcessor
    {
        private readonly ISlot366FlyProgressFactory _flyControlFactory;
        private readonly ISlot366ProgressionConfig _progressionConfig;
        private readonly ISlot366FlyHolderProvider _holderProvider;
        private readonly IFramePulse _pulse;

        public Slot366FlyProgressProcessor(
            ISlot366FlyProgressFactory flyControlFactory,
            IFramePulse pulse,
            ISlot366ProgressionConfig progressionConfig,
            ISlot366FlyHolderProvider holderProvider)
        {
            _flyControlFactory = flyControlFactory;
            _pulse = pulse;
            _progressionConfig = progressionConfig;
            _holderProvider = holderProvider;
        }

        public async Task MoveProgressToAsync(IconIndex icon, AbstractNode target, System.Threading.CancellationToken token)
        {
            // Cancellation is checked before any node is created, so a call that is already
            // cancelled leaves the holder untouched.
            token.ThrowIfCancellationRequested();
            var holder = _holderProvider.GetFlyHolder();

            var chestIndex = _progressionConfig.IconsToChestMapping
                .FirstIndexOf(x => x.Value.Contains(icon.DrawableIndex));

            // Example: if the drawable index appears in the third mapping entry, the state is
            // IconsToFlyStateMapping[2]. If it appears in none, "show" is used.
            var flyState = chestIndex != -1 ?
                _progressionConfig.IconsToFlyStateMapping[chestIndex] : 
                "show";
            
            var fly = await _flyControlFactory.CreateFlyAsync(icon, token).WithCancellation(token);
            // The fly is added only after creation succeeds, so a failed or cancelled creation
            // adds nothing to the holder.
            holder.AddChild(fly.Node);
            try
            {
                await _pulse.StartActionSafeAsync(
                        new ParallelInterval(
                            new FuncIntervalAction(() => fly.SetState(flyState), true), 
                            fly.GetFlyAction(target,  _progressionConfig.FlyDuration)))
                    .WithCancellation(token);
            }
            finally
            {
                // The fly node is removed whether the flight completes, throws or is cancelled.
                holder.RemoveChild(fly.Node, ComponentRemoveMode.Simple);
            }
        }
    }
}
