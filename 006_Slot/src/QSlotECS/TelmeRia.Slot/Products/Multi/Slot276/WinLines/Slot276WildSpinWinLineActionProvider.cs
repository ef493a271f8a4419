/*
 * Builds the SpinCharacter win-line animation for every reel engine at once. GetAction creates one
 * Slot276FreeSpinWildLineAction per engine index from that engine's sub win lines, sub view reels,
 * free-spin config and anim-icon holder node. It also passes the win sound and the shared
 * wild-reel data provider and controller, and combines the actions into one parallel action.
 * Slot276WildWinLineFreeSpinWorker asks this provider for a new action on each run and plays it on
 * the frame pulse, stopping when the token is cancelled.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot276.Characters.Cleo;
using TelmeRia.Slot.Slot.Slot276.StateMachine;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot276.WinLines
{
    public class Slot276WildSpinWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        public WinLineActionType ActionType => WinLineActionType.SpinCharacter;

        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngines;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IMultiEngineSlotParams _multiSlotParams;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot276WildReelDataProvider _dataProvider;
        private readonly Slot276WildReelController _wildReels;

        public Slot276WildSpinWinLineActionProvider(
            IMultiEngineResponseHolder responseHolder,
            IMultiEngineSlotParams multiSlotParams,
            ISlotSceneProvider slotSceneProvider,
            IMultiReelEngine multiReelEngines,
            IReelSoundModel soundModel,
            IMultiGameConfig multiGameConfig,
            Slot276WildReelDataProvider dataProvider,
            Slot276WildReelController wildReels)
        {
            _responseHolder = responseHolder;
            _multiGameConfig = multiGameConfig;
            _multiSlotParams = multiSlotParams;
            _multiReelEngines = multiReelEngines;
            _slotSceneProvider = slotSceneProvider;
            _dataProvider = dataProvider;
            _soundModel = soundModel;
            _wildReels = wildReels;
        }

        public AbstractIntervalAction GetAction()
        {
            // The engine index i is used for every per-engine list (reel engines, sub win lines,
            // sub view reels, game configs, slot params), so those lists must line up by index and
            // have an entry for each engine.
            return _multiReelEngines.ReelEngines.CreateAllEnginesParallelAction(i =>
            {
                return new Slot276FreeSpinWildLineAction(_multiReelEngines.ReelEngines[i],
                                                         _responseHolder.SubWinLines[i],
                                                         _responseHolder.SubViewReels[i],
                                                         _multiGameConfig.GameConfigs[i].FreeSpinConfig,
                                                         _soundModel.GetWinSound(),
                                                         GetObjectsToScale(i),
                                                         _dataProvider,
                                                         _wildReels);
            });
        }

        /// <summary>
        /// Finds the engine's anim-icon holder node in the slot scene; its id is the engine's name
        /// pattern with the engine index formatted in, so a pattern like "Holder{0}" gives
        /// "Holder2" for engine 2.
        /// </summary>
        private AbstractNode GetObjectsToScale(int engineId)
        {
            return _slotSceneProvider.SlotScene.FindById<AbstractNode>(string.Format(_multiSlotParams.Params[engineId].ResourceConvention.AnimIconHolderName, engineId));
        }
    }

    public class Slot276WildWinLineFreeSpinWorker : IWorker
    {
        private readonly Slot276WildSpinWinLineActionProvider _lineActionProvider;
        private readonly IFramePulse _framePulse;

        public Slot276WildWinLineFreeSpinWorker(Slot276WildSpinWinLineActionProvider lineActionProvider, IFramePulse framePulse)
        {
            _lineActionProvider = lineActionProvider;
            _framePulse = framePulse;
        }

        /// <summary>
        /// Each run builds a new action, so it reads the response holder's win lines and reels as
        /// they are at that moment.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            var action = _lineActionProvider.GetAction();

            // The task ends when the action finishes, and WithCancellation also ends the wait when
            // the token is cancelled.
            return _framePulse.StartActionAsync(action, token).WithCancellation(token);
        }
    }
}
