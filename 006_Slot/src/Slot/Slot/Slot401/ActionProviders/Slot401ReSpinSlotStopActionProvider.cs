/*
 * Builds the reel-stop sequence for a respin on every reel engine, staggered per engine by
 * DelayPerReelStop through MultiEngineUtils. Each engine's action plays the reel stop sound. It
 * then stops only the reels not held by restored sticky icons, one at a time. Each reel lands on
 * its entry in the response holder's SubViewReels, waits DelayPerReelStop, and waits a further
 * LandingDelay when the spin model shows the first scatter icon there. It then waits until the
 * reel has fully stopped.
 */
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;

namespace TelmeRia.Slot.Slot.Slot401.ActionProviders
{
    public class Slot401ReSpinSlotStopActionProvider : ISlotActionProvider
    {
        private const int DelayPerReelStop = 100;
        /// <summary>
        /// Extra pause added after a reel lands on a scatter icon.
        /// </summary>
        private const int LandingDelay = 600;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;
        private readonly Slot401IconsConfig _iconsConfig;

        public Slot401ReSpinSlotStopActionProvider(IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder, IReelSoundModel soundModel,
            IResponseProvider<Slot401MaasSpinModel> responseProvider, Slot401IconsConfig iconsConfig)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
        }

        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines,
                GetSlotStopAction, DelayPerReelStop);
        }

        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            // Each listed reel stops on its own column of SubViewReels for this engine. Reels left
            // out of GetStopReels keep their current symbols.
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.All)
                .AddReelStopSound()
                .AddMultipleReelsStopAction(GetStopReels(engineIndex), (sb, reelIndex) =>
                    sb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddDelay(DelayPerReelStop)
                        .AddDelayIf(LandingDelay, () => LandingDelayCondition(engineIndex, reelIndex))
                        .AddWaitReelStop(), BuildType.Basic)
                .Build();
        }

        /// <summary>
        /// Reads ViewReels[reelIndex][engineIndex - 1], so engine 1 checks entry 0 of that reel,
        /// and compares it with the first configured scatter icon.
        /// </summary>
        private bool LandingDelayCondition(int engineIndex, int reelIndex)
        {
            return _responseProvider.Current.ViewReels[reelIndex][engineIndex - 1] == _iconsConfig.ScatterIcons[0];
        }

        /// <summary>
        /// Uses only RestoredStickyIcons; a null set means no reel is skipped.
        /// </summary>
        private bool IsSticked(int reel, int engineIndex)
        {
            var icon = new Monosyne.Point(reel, engineIndex);
            return _responseProvider.Current.RestoredStickyIcons?.Positions.Any(p => p.Y == icon.Y && p.X == icon.X) == true;
        }

        /// <summary>
        /// Same selection as on start: reel i is dropped when (i, engineIndex - 1) is a restored
        /// sticky position. For example, with 5 reels and a restored sticky icon at (0,0), engine 1
        /// stops reels [1,2,3,4].
        /// </summary>
        private int[] GetStopReels(int engineIndex)
        {
            System.Collections.Generic.List<int> stopReels = new();
            for (int i = 0; i < _multiReelEngine.ReelEngines[engineIndex].ReelConfig.ReelCount; i++)
            {
                if (!IsSticked(i, engineIndex - 1))
                {
                    stopReels.Add(i);
                }
            }

            return stopReels.ToArray();
        }
    }
}
