/*
 * Switches between the regular and respin slot views and reconfigures the reel engines for the
 * active game zone. On game start it restores both from the current response. After each stop it
 * moves the engines forward when the next zone is higher. Respin landing and respin end events
 * switch both the view and the engines. Initialize must run first, because it finds the two slot
 * nodes and builds the switcher that the handlers use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot199;
using Slots.Common;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    internal class Slot199SlotSwitcherComponent : ListenerSlotComponent,
        IListener<ReSpinIconStartLandingEvent>,
        IListener<Events.RespinEvents.End>
    {
        /// <summary>
        /// All zone lookups are read for this engine index from the response.
        /// </summary>
        private readonly int _regularEngineIndex;

        private Slot199SlotSwitcher _slot199SlotSwitcher;
        private IList<Slot199ReelMapping> _reelsMappings;
        private IList<ReelEngine> _reelEngines;

        private ControlNode _regularSlot;
        private ControlNode _reSpinSlot;

        /// <summary>
        /// These are computed from CurrentResponse on every read, so they always reflect the latest
        /// response.
        /// </summary>
        private int ActiveGameZone => CurrentResponse.GetActiveGameZone(_regularEngineIndex);
        private int NextGameZone => CurrentResponse.GetNextGameZoneFeature(_regularEngineIndex);
        /// <summary>
        /// A positive respin count means respins are active. Zero or less means they are not.
        /// </summary>
        private bool IsReSpinsActive => CurrentResponse.ReSpinCount > 0;

        public Slot199SlotSwitcherComponent(Slot199Config baseConfig)
        {
            _regularEngineIndex = baseConfig.RegularEngineIndex;
        }

        public override void Initialize()
        {
            base.Initialize();
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            var scene = MachineEnvironment.SlotScene;
            _regularSlot = scene.FindById<ControlNode>("regular_slot");
            _reSpinSlot = scene.FindById<ControlNode>("respin_slot");
            // Cast throws if any environment mapping is not a Slot199ReelMapping.
            _reelsMappings = environment.ReelMappings.Cast<Slot199ReelMapping>().ToList();
            _reelEngines = environment.MultiReelEngines.ReelEngines;
            _slot199SlotSwitcher = new Slot199SlotSwitcher(_reelEngines, _reelsMappings);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.Entered += OnGameStarted;
            GameStateMachine.Stop.ParamedEntered += OnSpinCompleted;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.Entered -= OnGameStarted;
                GameStateMachine.Stop.ParamedEntered -= OnSpinCompleted;
            }

            base.Unsubscribe();
        }

        private void OnGameStarted()
        {
            // This runs once. The handler removes itself, so later InitGame entries do not switch
            // again.
            GameStateMachine.InitGame.Entered -= OnGameStarted;
            // On restore the engines use the active zone, while the event handlers use the next
            // zone.
            SwitchEngines(IsReSpinsActive, ActiveGameZone);
            SwitchSlot(IsReSpinsActive);
        }
        
        private void OnSpinCompleted(SpinResponse current, SpinResponse previous)
        {
            // The engines move only forward. For example, active zone 1 with next zone 2 switches
            // to 2, while a next zone of 1 or 0 leaves them as they are.
            if (NextGameZone > ActiveGameZone)
            {
                SwitchEngines(IsReSpinsActive, NextGameZone);
            }
        }

        private void SwitchEngines(bool isReSpinsActive, int activeGameZone)
        {
            _slot199SlotSwitcher.SwitchEngines(isReSpinsActive, activeGameZone);
        }

        /// <summary>
        /// Respin mode starts when the respin icon begins landing, not when the spin ends.
        /// </summary>
        public void Handle(ReSpinIconStartLandingEvent message)
        {
            SwitchSlotAndEngines(true);
        }

        public void Handle(Events.RespinEvents.End message)
        {
            SwitchSlotAndEngines(false);
        }

        private void SwitchSlotAndEngines(bool isActive)
        {
            // The engines switch before the views, so the reels are configured when the slot node
            // is shown.
            SwitchEngines(isActive, NextGameZone);
            SwitchSlot(isActive);
        }

        /// <summary>
        /// Each branch hides one view before it shows the other, so the two are never both asked to
        /// show.
        /// </summary>
        private void SwitchSlot(bool isSlotActive)
        {
            if (isSlotActive)
            {
                _regularSlot.PostStateMachineEvent("hide");
                _reSpinSlot.PostStateMachineEvent("show");
            }
            else
            {
                _reSpinSlot.PostStateMachineEvent("hide");
                _regularSlot.PostStateMachineEvent("show"); 
            }
        }
    }
}
