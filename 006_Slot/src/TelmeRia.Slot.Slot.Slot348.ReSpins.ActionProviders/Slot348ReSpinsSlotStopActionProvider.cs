/*
 * Builds the stop action for re-spins. Engines outside Slot348Constants.ReSpinsEngineIndexes get
 * an empty action. In re-spin engines, each reel without a sticky icon stops on its symbol from
 * the response holder's sub-view reels. After a reel stops, a newly landed re-spin cash icon is
 * added to the sticky icons controller with an animation, and the sticky checks then skip that
 * cell. The engines are combined with a per-engine delay, and the slot stop sound fades at the
 * end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.ActionProviders
{
    internal class Slot348ReSpinsSlotStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Used both as the per-engine delay when the engines are combined and as the pause after
        /// each reel's stop.
        /// </summary>
        private const int DelayPerReelStop = 300;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot348ReSpinStickyIconsController _iconsController;
        private readonly ISlot348IconsConfig _iconsConfig;
        private readonly IStageHolder _stageHolder;

        public Slot348ReSpinsSlotStopActionProvider(IMultiReelEngine multiReelEngine, IMultiEngineResponseHolder responseHolder, IReelSoundModel soundModel,
            IResponseProvider<SpinResponse> responseProvider, Slot348ReSpinStickyIconsController iconsController, ISlot348IconsConfig iconsConfig,
            IStageHolder stageHolder)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _responseProvider = responseProvider;
            _iconsController = iconsController;
            _iconsConfig = iconsConfig;
            _stageHolder = stageHolder;
        }

        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSingleEngineAction, DelayPerReelStop);
        }

        /// <summary>
        /// The reels to stop are chosen when the action is built, so icons stuck during this stop
        /// do not change that list. The stick step is a lazily started task tied to the current
        /// stage's cancellation token, and its condition is passed as a delegate. The line used for
        /// sticking is engineIndex - 1.
        /// </summary>
        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            if (!Slot348Constants.ReSpinsEngineIndexes.Contains(engineIndex))
            {
                return new EmptyIntervalAction(0f);
            }
            return new SlotStopActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    _soundModel,
                BuildType.Prefix).
                AddMultipleReelsStopAction(GetStopReels(engineIndex),
                    (sb, reelIndex) => sb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddWaitReelStop()
                        .AddCustomIf(new LazyTaskAction(c => StickIconAsync(reelIndex, engineIndex - 1, c), _stageHolder.CurrentStage.StageCancellationToken),
                            () => ShouldBeSticked(reelIndex, engineIndex - 1))
                        .AddDelay(DelayPerReelStop), BuildType.Sufix)
                .AddFadeSlotStopSound()
                .Build();
        }

        /// <summary>
        /// Reads the landed id from the full view reels at (reel, line) and passes it, with the
        /// cell, to the controller. The controller's animation task is returned to the caller.
        /// </summary>
        private Task StickIconAsync(int reel, int line, CancellationToken token)
        {
            int iconId = _responseProvider.Current.ViewReels[reel][line];
            return _iconsController.AddIconWithAnimAsync(iconId, new Monosyne.Point(reel, line), token);
        }

        /// <summary>
        /// The already-sticky check keeps a cell from being added twice. Only ids in
        /// ReSpinCashIconsIds qualify, so other symbols land without sticking.
        /// </summary>
        private bool ShouldBeSticked(int reel, int line)
        {
            int iconId = _responseProvider.Current.ViewReels[reel][line];
            return !IsSticked(reel, line) && _iconsConfig.ReSpinCashIconsIds.Contains(iconId);
        }

        private bool IsSticked(int reel, int line)
        {
            return _iconsController.IsExists(new Monosyne.Point(reel, line));
        }

        /// <summary>
        /// Uses the same reel selection as the start provider. The line is the engine index minus
        /// the first re-spin engine index, and reels with a sticky icon on that line are left out.
        /// </summary>
        private int[] GetStopReels(int engineIndex)
        {
            List<int> result = new List<int>();
            int firstIndex = Slot348Constants.ReSpinsEngineIndexes.First();
            int localIndex = engineIndex - firstIndex;
            var engine = _multiReelEngine.ReelEngines[engineIndex];
            {
                for (int i = 0; i < engine.ReelConfig.ReelCount; i++)
                {
                    if (!IsSticked(i, localIndex))
                    {
                        result.Add(i);
                    }
                }
            }
            return result.ToArray();
        }
    }
}
