using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot57
{
    /// <summary>
    /// Adds the free fall to the slot's actions: the icons of the last wins explode and the icons above them fall
    /// into their places, onto the reels of the new response.
    /// </summary>
    public class Slot57ActionDecoratorComponent : SlotComponent
    {
        private readonly IFramePulse _framePulse;

        public Slot57ActionDecoratorComponent(IFramePulse framePulse)
        {
            _framePulse = framePulse;
        }

        /// <summary>The wins of the previous response explode; the reels fall onto the current one.</summary>
        public Task ExplodeAsync(SpinResponse previous, SpinResponse current, IReelSoundModel sounds, CancellationToken token)
        {
            var actionPlanBuilder = MachineEnvironment.GetActionPlanBuilder<Slot57FreeFallActionPlanBuilder>();
            if (actionPlanBuilder == null || previous == null || current == null)
                return Task.CompletedTask;

            var gameConfig = MachineEnvironment.GameConfig;
            var spinConfig = current.FreeSpins != null && current.FreeSpins.Count > 0 ? gameConfig.FreeSpinConfig : gameConfig.RegularSpinConfig;
            return actionPlanBuilder.BuildBangAnimationAsync(previous.WinLines, current.WinLines, previous.ViewReels, current.ViewReels,
                spinConfig, sounds ?? MachineEnvironment.RegularSpinSoundModel, current.WinAmount, current.Bet.Value, _framePulse, token);
        }
    }
}
