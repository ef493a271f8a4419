using System;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.StickyIcons;
using Monosyne.Actions;
using Monosyne.Entities;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot135.WildAnimations
{
    internal class Slot135StickyWildComponent : StickyIconComponent
    {
        
        private const int StickyWildLineIndex = 1;
        
        /// <summary>
        /// Assigned only inside GetStateMachineInternal, so Subscribe and Unsubscribe depend on
        /// that call having happened first.
        /// </summary>
        private IRespinsStateMachine<SpinResponse> _machine;
        
        /// <summary>
        /// Created in Initialize and disposed in Dispose before the base is disposed.
        /// </summary>
        private ActionLauncher _actionLauncher;
        
        protected override IGameStateMachine<SpinResponse> GetStateMachineInternal()
        {
            return _machine =
                ((GameEnvironment) MachineEnvironment).GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
        }

        public override void Initialize()
        {
            base.Initialize();
            _actionLauncher = new ActionLauncher(MachineEnvironment.GameScene.Game.FramePulse);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _machine.RespinsRecovery.Entered += CreateStickyWild;
        }

        public override void Unsubscribe()
        {
            _machine.RespinsRecovery.Entered -= CreateStickyWild;
            base.Unsubscribe();
        }

        public void CreateStickyWild()
        {
            // The existence check keeps a second call, from recovery entry and then from respin
            // start, from creating a duplicate sticky entity.
            if (MachineEnvironment.ReelEngine.GetStickyIconEntity(2, StickyWildLineIndex, 32) == null)
            {
                MachineEnvironment.ReelEngine.CreateStickyWildIconEntity(2, StickyWildLineIndex, 32);
            }
            FuncIntervalAction a = new FuncIntervalAction((Action) (() =>
            {
                // The null-conditional call skips the animation when no wild activator is set.
                MachineEnvironment.WildActivator?.Start(2, 1, 15, int.MaxValue);
            }), false);
            _actionLauncher.StartActionAsync(a);
        }

        public void RemoveStickyWild()
        {
            // With no stopped entity here the method returns early: the sticky entities stay and
            // the wild animation is not stopped.
            Entity stopedEntity = MachineEnvironment.ReelEngine.GetStopedEntity(2, 2);
            if (stopedEntity == null)
            {
                return;
            }
            Monosyne.Entities.Index componentIndex = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
            stopedEntity.Set(componentIndex, 32);
            MachineEnvironment.ReelEngine.EntitiesEngine.RemoveAllStickyIconEntities();
            FuncIntervalAction a = new FuncIntervalAction((Action) (() =>
            {
                MachineEnvironment.WildActivator.Stop(2, 1, 15, int.MaxValue);
            }), true);
            _actionLauncher.StartActionAsync(a);
        }

        public override void Dispose()
        {
            _actionLauncher.Dispose();
            base.Dispose();
        }
    }
}
