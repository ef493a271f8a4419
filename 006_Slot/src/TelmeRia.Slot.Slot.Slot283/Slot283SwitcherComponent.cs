/*
 * Switches the slot between its reel engines for regular play and free-spin modes. UpdateMode
 * messages carry a free-spin mode id. It is mapped through FreeSpinsIndexMapping to an engine
 * index, and that index drives the slot switcher, the free-spins counter panel and the multiplier
 * indicators. Initialize must run before any handler, because it builds the switcher and collects
 * the indicator nodes. The end and recovery routines take their zones from the current spin
 * response instead. Recovery also fills the regular engine with random low icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot240.FreeSpins;
using TelmeRia.Slot.Slot.Slot273.FreeSpins;
using TelmeRia.Slot.Slot.Slot273.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot283.Animations;
using TelmeRia.Slot.Slot.Slot283.MultiplierIndicator;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot283
{
    internal class Slot283SwitcherComponent : SlotComponent,
        IListener<UpdateMode>,
        IListener<Slot283BonusScreenLoadedEvent>
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Func<Slot273SlotSwitcher> _switcherBuilder;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot273RegularConfig _regularConfig;
        private readonly Slot273FreeSpinsConfig _freeSpinConfig;
        private readonly Slot273FreeSpinsCounterSwitchController _freeSpinsCounterSwitchController;
        private readonly ISlotMultiplierIndicatorStateSwitcher _multiplierSwitcher;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IInitialReelsSetter _reelsSetter;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IAnticipatorActivatorProvider _anticipatorActivatorProvider;
        private readonly Slot283BeforeBonusAnimationController _beforeBonusAnimation;
        private readonly Slot283SubstituteConfig _substituteConfig;

        /// <summary>
        /// This field is null until Initialize has run.
        /// </summary>
        private ISlotSwitcher _slotSwitcher;
        private IReadOnlyList<AbstractNode> _multiplierIndicatorsObjectList;

        /// <summary>
        /// The value is read from the regular config on every access.
        /// </summary>
        private int RegularEngineIndex => _regularConfig.RegularEngineIndex;

        public Slot283SwitcherComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            Func<Slot273SlotSwitcher> switcherBuilder,
            IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider,
            Slot273RegularConfig regularConfig,
            Slot273FreeSpinsConfig freeSpinConfig,
            Slot273FreeSpinsCounterSwitchController freeSpinsCounterSwitchController,
            ISlotMultiplierIndicatorStateSwitcher multiplierSwitcher,
            ISlotSceneProvider slotSceneProvider,
            IInitialReelsSetter reelsSetter,
            IMultiReelEngine multiReelEngine,
            IAnticipatorActivatorProvider anticipatorActivatorProvider,
            Slot283BeforeBonusAnimationController beforeBonusAnimation,
            Slot283SubstituteConfig substituteConfig)
        {
            _stateMachine = stateMachine;
            _switcherBuilder = switcherBuilder;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _regularConfig = regularConfig;
            _freeSpinConfig = freeSpinConfig;
            _freeSpinsCounterSwitchController = freeSpinsCounterSwitchController;
            _multiplierSwitcher = multiplierSwitcher;
            _slotSceneProvider = slotSceneProvider;
            _reelsSetter = reelsSetter;
            _multiReelEngine = multiReelEngine;
            _anticipatorActivatorProvider = anticipatorActivatorProvider;
            _beforeBonusAnimation = beforeBonusAnimation;
            _substituteConfig = substituteConfig;
        }

        /// <inheritdoc />
        public override void Initialize()
        {
            base.Initialize();
            _slotSwitcher = CreateSlotSwitcher();

            // Get multiplier indicators objects
            _multiplierIndicatorsObjectList = _slotSceneProvider.SlotScene.FindAllById<AbstractNode>("MultipliersIndicator");
        }

        private ISlotSwitcher CreateSlotSwitcher()
        {
            // The local function lets the factory's new switcher be initialized and returned in
            // one expression.
            Slot273SlotSwitcher Initialize(Slot273SlotSwitcher switcher)
            {
                switcher.Initialize();
                return switcher;
            }

            return Initialize(_switcherBuilder());
        }

        public void Handle(UpdateMode message)
        {
            var gameZoneFeature = message.FreeSpinModeId;
            // As an example, a message with mode id 2 and a mapping entry 2 → 1 switches to engine
            // 1 and sets the panel state to 1.
            var engineIndex = MapFreeSpinEngineIndex(gameZoneFeature);
            _slotSwitcher.Switch(engineIndex);
            _freeSpinsCounterSwitchController.SetPanelState(engineIndex);

            // The indicators read freeSpinModeId from the current spin response, not from the
            // message.
            SetMultiplierIndicator();
        }

        private int MapFreeSpinEngineIndex(int index)
        {
            return _freeSpinConfig.FreeSpinsIndexMapping[index];
        }

        private void OnFreeSpinsEnd()
        {
            // The next game zone feature is used as it is for both the panel and the switch, with
            // no trip through FreeSpinsIndexMapping.
            var gameZoneFeature = _responseProvider.Current.GetNextGameZoneFeature(RegularEngineIndex);
            _freeSpinsCounterSwitchController.SetPanelState(gameZoneFeature);
            // Anticipation is stopped before the switch.
            TurnAnticipationOff();
            _slotSwitcher.Switch(gameZoneFeature);
        }

        private void OnInitFreeSpinsRecovery(Event obj)
        {
            var engine = _multiReelEngine.ReelEngines[RegularEngineIndex];

            // First() and Last() throw on an empty list. Their values serve as the two bounds of
            // the random low-icon fill.
            var firstLowIconId = _substituteConfig.LowIcons.First();
            var lastLowIconId = _substituteConfig.LowIcons.Last();
            _reelsSetter.SetRandom(engine, firstLowIconId, lastLowIconId);

            var gameZoneFeature = _responseProvider.Current.GetActiveGameZone(RegularEngineIndex);
            // The mapping is looked up even when no free spins remain, so the active zone must
            // exist as a key.
            var engineIndex = MapFreeSpinEngineIndex(gameZoneFeature);
            _freeSpinsCounterSwitchController.SetPanelState(engineIndex);
            // The switch target is the mapped engine only while free spins remain. For example,
            // with zone 3 and a mapping entry 3 → 1, the slot switches to 1 if spins are left and
            // to 3 if none are. The panel always gets the mapped value.
            if (_responseProvider.Current.FreeSpins.Count > 0)
            {
                gameZoneFeature = engineIndex;
            }

            _slotSwitcher.Switch(gameZoneFeature);
            SetMultiplierIndicator();
        }

        private void SetMultiplierIndicator()
        {
            _multiplierSwitcher.SwitchIndicatorState(_multiplierIndicatorsObjectList, _responseProvider.Current.freeSpinModeId);
        }

        private void TurnAnticipationOff()
        {
            // The reel count is taken from the first engine and applied to every reel index.
            int reelsNumber = _multiReelEngine.ReelEngines.First().ReelConfig.ReelCount;
            for (int i = 0; i < reelsNumber; i++)
            {
                // Only the first anticipator activator is stopped, once for each reel.
                _anticipatorActivatorProvider.AnticipatorActivator.First().Stop(i, 0, -1, 0);
            }
        }

        public void Handle(Slot283BonusScreenLoadedEvent message)
        {
            // The before-bonus diamond objects are reset as soon as the bonus screen has loaded.
            _beforeBonusAnimation.ResetObjects();
        }
    }
}
