using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot273.Progress;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot281.Progress
{
    /// <summary>281's wilds fly to their accumulators as 237's.</summary>
    public class Slot281FlyProgress : Slot237FlyProgress
    {
        public Slot281FlyProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlotSceneProvider slotSceneProvider, ISlot237ChestConfig accumulatorConfig,
            ISlot237FlyProgressProcessor flyObjectProcessor)
            : base(accumulators, slotSceneProvider, accumulatorConfig, flyObjectProcessor)
        {
        }
    }

    /// <summary>281's flying wilds are made as 237's.</summary>
    public class Slot281FlyProgressFactory : Slot237FlyProgressFactory
    {
        public Slot281FlyProgressFactory(TelmeRia.Core.IReelEngine reelEngine, ISlotUiControlFactory slotUiControlFactory)
            : base(reelEngine, slotUiControlFactory)
        {
        }
    }

    /// <summary>281's accumulators take their state from the answer as 273's.</summary>
    public class Slot281AccumulatorStateProgress : Slot273AccumulatorStateProgress
    {
        public Slot281AccumulatorStateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            IConditionProvider conditionProvider, IFramePulse pulse)
            : base(accumulators, conditionProvider, pulse)
        {
        }
    }

    /// <summary>281's accumulators play their update as 273's.</summary>
    public class Slot281AccumulatorUpdateProgress : Slot273AccumulatorUpdateProgress
    {
        public Slot281AccumulatorUpdateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            IConditionProvider conditionProvider, IFramePulse pulse)
            : base(accumulators, conditionProvider, pulse)
        {
        }
    }

    /// <summary>
    /// The last step of 281's progress: when an accumulator was won, the game waits the chest config's delay before it
    /// goes on to the bonus, so the win is seen. Written from the modules' progress sequence; the wait is a guess.
    /// </summary>
    public class Slot281AccumulatorWaitProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly ISlot237ChestConfig _config;

        public Slot281AccumulatorWaitProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlot237ChestConfig config)
        {
            _accumulators = accumulators;
            _config = config;
        }

        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            return _accumulators.Any(a => a.IsWinState)
                ? Task.Delay(_config.DelayBeforeFly, token)
                : Task.CompletedTask;
        }
    }

    /// <summary>
    /// 281's jackpot panel (Slot273FeatureBetComponent lights the first JackpotPanelMap[feature bet] items of the
    /// panel's JackpotNodeIDs): five jackpots (the modules' jackpot ids 2-6), three, four and five of them lit by the
    /// feature bets 0-2. The node names and the map are guesses: no 281 config stands in the sources.
    /// </summary>
    public class Slot281JackpotPanelConfig : ISlot273JackpotPanelConfig
    {
        public IList<int> JackpotPanelMap { get; set; } = new List<int> { 3, 4, 5 };

        public IList<string> JackpotNodeIDs { get; set; } = new List<string> { "jackpot_0", "jackpot_1", "jackpot_2", "jackpot_3", "jackpot_4" };
    }
}
