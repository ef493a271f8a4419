/*
 * Extends the jackpot display for machine 171 with per-jackpot scene nodes that respond to bonus
 * events. On initialization it looks up one control node per jackpot item and listens on the event
 * aggregator between Subscribe and Unsubscribe. Bonus changes dim every jackpot except the focused
 * one, a jackpot win plays its animation, and finishing or cancelling a bonus restores all of
 * them. Free spins dim every jackpot until they end.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso.RendererNodes;
using Slots.Common;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Slot.Slot171;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne.Ext;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon.Slot171;

namespace TelmeRia.Slot.Slot.Slot171
{
    internal class Slot171JackpotComponent :
        Slot.Slot125.Jackpot.Slot125JackpotComponent,
        IListener<Slot171Events.BonusJackpotChange>,
        IListener<Slot171Events.BonusJackpotWin>,
        IListener<SlotEvents.BonusCanceled>
    {
        /// <summary>
        /// Array slot i holds scene node jackpot_{count-1-i}, so the order is reversed relative to
        /// the scene ids.
        /// </summary>
        private ControlNode[] _jackpotObjects;

        public Slot171JackpotComponent(IList<int> jackpotProgressiveIds, IJackpotConfig slotConfig, IGameStateMachine<SpinResponse> stateMachine)
            : base(jackpotProgressiveIds, slotConfig, stateMachine)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            _jackpotObjects = new ControlNode[JackpotItems.Length];

            for (int i = 0; i < JackpotItems.Length; i++)
            {
                // With 4 items, i = 0 maps to "jackpot_3" and i = 3 maps to "jackpot_0".
                int idx = _jackpotObjects.Length - i - 1;
                _jackpotObjects[i] = MachineEnvironment.SlotScene.FindById<ControlNode>($"jackpot_{idx}");
            }
        }

        protected override LineCells GetCountingLine(CellPropsProvider cellPropsProvider, AbstractNode jpHolder, ContainerNode counterHolder, BitmapTextNode sample)
        {
            // Fifty text nodes are cloned from the sample so the counter has enough cells for its
            // shifting animation.
            List<BitmapTextNode> texts = GetClonedTexts(sample, counterHolder, 50);
            return new HolderCenteringLineCells(counterHolder.BoundingRect.Size(), sample.BoundingRect.Size(), JackpotConfig.JackpotShiftDuration, texts, cellPropsProvider);
        }


        public override void Subscribe()
        {
            base.Subscribe();
            // Registering this component lets the three IListener handlers below receive events.
            // Unsubscribe removes it before the base cleanup.
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        /// <summary>
        /// Left empty, so the base free-spin button setup does not run for this machine.
        /// </summary>
        protected override void InitializeFreeSpinsButtons()
        { }

        public virtual void Handle(Slot171Events.BonusJackpotChange message)
        {
            // The message id is compared with array positions. Because of the reversed lookup, id
            // 0 focuses node jackpot_{count-1}.
            SetJackpotItemsToState(message.JackpotId);
        }

        public virtual void Handle(Slot171Events.BonusJackpotWin message)
        {
            // The id indexes the array directly. An id outside 0 to count-1 throws.
            _jackpotObjects[message.JackpotId].PostStateMachineEvent("anim");
        }

        public void Handle(SlotEvents.BonusCanceled message)
        {
            SetJackpotItemsToState();
        }

        public override void Handle(SlotEvents.BonusFinished e)
        {
            // Jackpots are reset to default before the base handling runs.
            SetJackpotItemsToState();
            base.Handle(e);
        }

        protected override void OnFreeSpinsStarted(int count)
        {
            base.OnFreeSpinsStarted(count);
            // The base handling runs first, then every jackpot is dimmed for the length of the
            // free spins.
            SetJackpotItemsToState("dimmed");
        }

        protected override void OnFreeSpinsEnded()
        {
            base.OnFreeSpinsEnded();
            SetJackpotItemsToState();
        }

        /// <summary>
        /// Sends the same state event to every jackpot node.
        /// </summary>
        protected void SetJackpotItemsToState(string state = "default")
        {
            for (int i = 0; i < JackpotItems.Length; i++)
            {
                _jackpotObjects[i].PostStateMachineEvent(state);
            }
        }

        /// <summary>
        /// The jackpot at focusedJackpotId gets focusedState and all others get othersState. An id
        /// with no match dims every jackpot.
        /// </summary>
        protected void SetJackpotItemsToState(int focusedJackpotId, string focusedState = "default", string othersState = "dimmed")
        {
            for (int i = 0; i < JackpotItems.Length; i++)
            {
                _jackpotObjects[i].PostStateMachineEvent(i == focusedJackpotId ? focusedState : othersState);
            }
        }
    }
}
