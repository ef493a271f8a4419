/*
 * Ordinary variant of the dancer: a dancer appears only when every row of the last reel is
 * OrdinaryDancerIndex, and its walk plays with the idle-to-make-request transition. Recovery of
 * re-spins, from game init or from a Restored message, sets a flag that makes the slot spin by
 * itself once SlotStarted fires. When re-spins finish, Run also redraws reel 0 as the ordinary
 * dancer super symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared;
using TelmeRia.Slot.Components;
using Monosyne;
using Slots.Common;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    public class Slot94OrdinaryDancersComponent : Slot94BaseDancersComponent, IListener<Slot94ReSpinsEvents.Restored>
    {

        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        private bool _isRecoveryReSpins;
        private ISlotGame _graphicsSlotGame;

        protected override int PathIndex => 1;
        protected override int IconIndex => Slot94RougeConstants.OrdinaryDancerIndex;


        public Slot94OrdinaryDancersComponent(IEventAggregator eventAggregator, IGameStateMachine<SpinResponse> stateMachine) : base(eventAggregator)
        {
            _stateMachine = stateMachine;
        }
        protected override bool IsNeedRun(List<int> lastReel)
        {
            // On a 4-row reel all 4 icons must match; one different icon means no dancer.
            return lastReel.Count(icon => icon == IconIndex) == lastReel.Count;
        }

        public override void Initialize()
        {
            AddAnimation(GameStateMachine.IdleToMakeRequest);
        }

        private void EndFreeSpinToIdleOnTriggered()
        {
            if (_isRecoveryReSpins)
            {
                _isRecoveryReSpins = false;
                GameStateMachine.DoSpin();
            }
        }

        private void ScatterOnEntering()
        {
            foreach (var reelIndex in ReferenceObject.ReelIndexes)
            {
                ClearAndApplyShift(Slot94RougeConstants.OrdinaryDancerIndex, reelIndex);
            }
            ReferenceObject.ReelIndexes.Clear();
        }

        protected override bool IsRecoveryRespins(List<List<int>> viewReels)
        {
            //Этот костыль необходим для исправления бага, в котором скач во время ре-спинов делал невидимыми танцовщиц .
            _isRecoveryReSpins = base.IsRecoveryRespins(viewReels);
            return _isRecoveryReSpins;
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _graphicsSlotGame = context.GraphicsSlotGame;
            // Subscribed in Load, so the recovery flag can be acted on as soon as the slot starts.
            _graphicsSlotGame.SlotStarted += SlotStarted;
        }

        private void SlotStarted()
        {
            // The flag is not cleared here, so each SlotStarted while it is set starts another
            // spin.
            if (_isRecoveryReSpins)
            {
                GameStateMachine.DoSpin();
            }
        }

        public override void Run(Awaiter<bool> awaiter)
        {
            // base.Run is async void and returns at its first await, so this check can run before
            // an appearance finishes. The two can't overlap, since appearing needs re-spins left
            // and finishing needs none.
            base.Run(awaiter);
            if (IsFinishReSpin)
            {
                ApplyShiftInFinishRespin();
            }
        }
        public void Handle(Slot94ReSpinsEvents.Restored message)
        {
            // Rebuilds dancers from the restored view reels, the same way as on game init.
            IsRecoveryRespins(message.ViewReels);
        }
        protected virtual void ApplyShiftInFinishRespin()
        {
            ApplyShift(Slot94RougeConstants.OrdinaryDancerIndex, 0);
        }
    }
}
