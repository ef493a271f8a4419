/*
 * Base for one scratchable cell in a layout. Subclasses supply the nodes and state names, and each
 * public method sends one event to one of them. Button clicks are forwarded through ItemClicked.
 * The scratch, win and missing animations are posted with the caller's token and return their
 * tasks. The scratch variant also raises the cell's DrawOrder while it plays.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    [NotUniquePerMoment(18)]
    public abstract class ScratchItemHolderUiControlBase : LayoutElementUiControl
    {
        public event Action ItemClicked;

        protected abstract ButtonNode ScratchBtn { get; }
        protected abstract ControlNode ScratchField { get; }
        protected abstract ControlNode CollectRewardAnimation { get; }
        protected abstract ControlNode ActiveItemStates { get; }
        protected abstract ControlNode IdleFieldAnim { get; }
        protected abstract string ScratchAnimState { get; }
        protected abstract string ShowAnimState { get; }
        protected abstract string AutoScratchAnimState { get; }
        protected abstract string ActivatedState { get; }
        protected abstract string AnimState { get; }

        public abstract ContainerNode RewardItemHolder { get; }

        protected ScratchItemHolderUiControlBase(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ScratchBtn.Clicked += () => ItemClicked?.Invoke();
        }

        public async Task StartScratchAnimationAsync(System.Threading.CancellationToken disposeToken)
        {
            // DrawOrder is set to 1 before the scratch animation is posted and back to 0 once the
            // await returns.
            DrawOrder = 1;
            await ScratchField.PostStateMachineEventAsync(ScratchAnimState, disposeToken);
            DrawOrder = 0;
        }

        public Task StartWinAnimationAsync(System.Threading.CancellationToken disposeToken)
        {
            // Uses a different node from the two scratch animations, so the win animation plays on
            // CollectRewardAnimation rather than ScratchField.
            return CollectRewardAnimation.PostStateMachineEventAsync(ShowAnimState, disposeToken);
        }

        public Task StartMissingAnimationAsync(System.Threading.CancellationToken disposeToken)
        {
            // Posts the auto-scratch state to the same ScratchField node as the manual scratch,
            // but leaves DrawOrder unchanged.
            return ScratchField.PostStateMachineEventAsync(AutoScratchAnimState, disposeToken);
        }

        public void HighlightItem()
        {
            ActiveItemStates.StateMachine.SendEvent(ActivatedState);
        }

        public void AnimateIdleField()
        {
            IdleFieldAnim.StateMachine.SendEvent(AnimState);
        }
    }
}
