/*
 * Reel engine component for the multi-engine machine that coordinates switching between the main
 * reels and the mini slots around the state machine's "SwitchEngine" state. On entering that
 * state, it announces mini slots where needed and starts the switcher's show or hide animation. On
 * entered, it waits for that animation to finish before resuming the state machine. On exit, it
 * announces completion when control returns to zone 0. _switchingInProgress blocks overlapping
 * switches and also stops the SwitchEngineAllowedEvent handler from resuming mid-switch;
 * Initialize must run first, since it gives the switcher the reel engines.
 */
using System;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Slot.Slot118.Events;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext.Utils;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150ReelEngineComponent : MultiEngineReelEngineComponent,
                                                IListener<Slot118Events.SwitchEngineAllowedEvent>
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        
        private Slot150MiniSlotsSwitcher _slot118MiniSlotsSwitcher;
        private readonly Slot118LogoAnticipationHelper _anticipationHelper;
        private readonly Slot118GameZoneManager _gameZoneManager;
        /// <summary>
        /// Set by SwitchEngines and cleared only in SwitchEngineEntered, once the switcher's action
        /// is done.
        /// </summary>
        private bool _switchingInProgress;

        public Slot150ReelEngineComponent(IGameStateMachine<SpinResponse> stateMachine, 
                                          Slot150MiniSlotsSwitcher miniSlotSwitcher,
                                          Slot118LogoAnticipationHelper anticipationHelper,
                                          Slot118GameZoneManager gameZoneManager) : base(false)
        {
            _stateMachine = stateMachine;
            _slot118MiniSlotsSwitcher = miniSlotSwitcher;
            _anticipationHelper = anticipationHelper;
            _gameZoneManager = gameZoneManager;
        }

        public override void Initialize()
        {
            base.Initialize();

            _slot118MiniSlotsSwitcher.ReelsEngines = ReelEngines;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Registers for SwitchEngineAllowedEvent, which the regular spin animation component
            // sends at the end of its switch action.
            MachineEnvironment.EventAggregator.AddListener(this);
            _stateMachine.GetResponseState("SwitchEngine").Entering += OnSwitchEngineEntering;
            _stateMachine.GetResponseState("SwitchEngine").Entered += SwitchEngineEntered;
            _stateMachine.GetResponseState("SwitchEngine").Exited += OnSwitchEngineExited;
        }

        public override void Unsubscribe()
        {
            // Mirror of Subscribe; each handler removed here must match one added there.
            MachineEnvironment.EventAggregator.RemoveListener(this);
            _stateMachine.GetResponseState("SwitchEngine").Entering -= OnSwitchEngineEntering;
            _stateMachine.GetResponseState("SwitchEngine").Entered -= SwitchEngineEntered;
            _stateMachine.GetResponseState("SwitchEngine").Exited -= OnSwitchEngineExited;
            
            base.Unsubscribe();
        }

        public override void Unload(LoadContext context)
        {
            // Null-conditional, so a repeated Unload does not fail after the field has been
            // cleared.
            _slot118MiniSlotsSwitcher?.Unload();
            _slot118MiniSlotsSwitcher = null;
            base.Unload(context);
        } 

        private void OnSwitchEngineExited()
        {
            // Zone 0 means control goes back to the main engine, so the mini slot round is over.
            if (_gameZoneManager.NextGameZone == 0)
            {
                MachineEnvironment.EventAggregator.SendMessage(new Slot118Events.MiniSlotsCompleted());
            }
        }

        private void SwitchEngineEntered()
        {
            // The switcher's action may already be finished, and then the state machine resumes at
            // once; otherwise resuming waits for the action's Done event.
            if (_slot118MiniSlotsSwitcher.ActionActivator.Action.IsDone)
            {
                _switchingInProgress = false;
                GameStateMachine.Resume();
                return;
            }
            
            // Fire-once subscription: the handler detaches itself after the first Done.
            EventUtils.SubscribeFireOnceEvent(b => _slot118MiniSlotsSwitcher.ActionActivator.Action.Done += b,
                b => _slot118MiniSlotsSwitcher.ActionActivator.Action.Done -= b,
                () =>
                {
                    GameStateMachine.Resume();
                    _switchingInProgress = false;
                });
        }

        private void OnSwitchEngineEntering()
        {
            var response = GameStateMachine.Stop.CurrentResponse;
            var nextGameZone = _gameZoneManager.NextGameZone;

            // MiniSlotsStarted is sent when leaving the main engine or when the engine will not
            // change. It carries the stop response's reels without mini slots and the target zone.
            if (_gameZoneManager.IsMainEngineActive || !_gameZoneManager.WillEngineBeSwitched)
            {
                MachineEnvironment.EventAggregator.SendMessage(
                    new Slot118Events.MiniSlotsStarted(_anticipationHelper.GetReelsWithoutMiniSlots(response.ViewReels), nextGameZone));
            }

            SwitchEngines( _gameZoneManager.ActiveGameZone, nextGameZone);
        }

        public void SwitchEngines(int activeZone, int nextGameZone)
        {
            // A second request while a switch is running is dropped, not queued.
            if (_switchingInProgress)
            {
                return;
            }

            _switchingInProgress = true;
            
            // Example: active 3 with next 0 hides the last mini slot, while active 0 with next 2
            // switches to mini slot 2.
            if (nextGameZone == 0)
            {
                _slot118MiniSlotsSwitcher.HideLastMiniSlot(activeZone, nextGameZone);
            }
            else
            {
                _slot118MiniSlotsSwitcher.SwitchMiniSlot(activeZone, nextGameZone);
            }
        }

        public void Handle(Slot118Events.SwitchEngineAllowedEvent message)
        {
            // Index of the first active engine, or -1 if none is active.
            var activeZone = ReelEngines.IndexOf(ReelEngines.FirstOrDefault(x => x.Active));
            // Resumes only when an engine is active, that engine is not already the target zone,
            // and no switch is running.
            if (activeZone == -1 || activeZone == _gameZoneManager.NextGameZone || _switchingInProgress)
            {
                return;
            }
            GameStateMachine.Resume();
        }

        protected override ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            // Each engine is built from the environment's per-index collections, so the index must
            // be valid in all of them; the engine returned is the result of Initialize.
            return new ReelEngine(
                environment.Game,
                environment.MultiIconRenderObjects[index],
                environment.MultiAnimIconRenderObjects[index],
                environment.MultiIconModels[index],
                environment.MultiReelsConfigs[index],
                environment.MultIconEnumerators[index],
                true).Initialize();
        }
    }
}
