/*
 * Base for the scratch-card reward popup; subclasses supply the nodes and state names.
 * SetRewardData computes and displays the total reward and records whether the title should be
 * Jackpot or Amazing. When the popup animation emits "startOfAnimation", OpenAnimationFinished
 * plays the matching title state, so SetRewardData has to run before that event. Collect button
 * clicks are forwarded through CollectClicked, and HideAsync posts the hide event.
 * ExecuteActionWithCoinsFlyingSound wraps a caller's task between start-sound and stop-sound
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Collections;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    public abstract class ScratchCardRewardPopupBase : PopupV3Layout<Unit>
    {
        public event Action CollectClicked;

        /// <summary>
        /// Read only by OpenAnimationFinished. Until SetRewardData runs, it holds the enum's
        /// default value.
        /// </summary>
        private ScratchCardRewardTitleType _titleType;
        
        protected abstract ButtonNode CollectBtn { get; }
        protected abstract ControlNode PopupAnim { get; }
        protected abstract ControlNode JackpotAnim { get; }
        protected abstract AbstractTextRendererNode RewardTxt { get;  }
        protected abstract ControlNode PopupBgStates { get; }
        protected abstract ControlNode CoinsFlyingSounds { get; }
        
        public abstract ContainerNode FlyingCoinsAnimationHolder { get; }
        public abstract ContainerNode BackgroundPlaceHolder { get; }

        protected abstract string JackpotState { get; }
        protected abstract string AmazingState { get; }
        protected abstract string HideState { get; }
        protected abstract string JackpotSoundPlayState { get; }
        protected abstract string RegularSoundPlayState { get; }
        protected abstract string SoundStopState { get; }

        protected ScratchCardRewardPopupBase(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            CollectBtn.Clicked += () => CollectClicked?.Invoke();
            PopupAnim.EventFilters.Clear();
            PopupAnim.EventFilters.Add(new Slots.Common.EventFilterByEventName("startOfAnimation", OpenAnimationFinished));
        }

        private void OpenAnimationFinished()
        {
            // Any title type other than Jackpot or Amazing sends no event.
            switch (_titleType)
            {
                case ScratchCardRewardTitleType.Jackpot:
                    JackpotAnim.StateMachine.SendEvent(JackpotState);
                    break;
                case ScratchCardRewardTitleType.Amazing:
                    JackpotAnim.StateMachine.SendEvent(AmazingState);
                    break;
            }
        }

        public virtual void SetRewardData(List<long> coinsReward, long multiplier, bool isJackpotAchieved)
        {
            // For example, rewards [100, 250] with multiplier 3 give (100 + 250) × 3 = 1050. An
            // empty list sums to 0, and a null list makes Sum throw.
            long totalReward = coinsReward.Sum() * multiplier;
            RewardTxt.TextRenderer.Text = totalReward.ToCommaSeparatedString();
            _titleType = isJackpotAchieved ? ScratchCardRewardTitleType.Jackpot : ScratchCardRewardTitleType.Amazing;
        }
        
        public Task HideAsync(CancellationToken cancellationToken)
        {
            return PopupAnim.PostStateMachineEventAsync(HideState, cancellationToken);
        }
        
        public async Task ExecuteActionWithCoinsFlyingSound(Task action, bool isJackpotAchieved)
        {
            if (isJackpotAchieved)
            {
                CoinsFlyingSounds.StateMachine.SendEvent(JackpotSoundPlayState);
            }
            else
            {
                CoinsFlyingSounds.StateMachine.SendEvent(RegularSoundPlayState);
            }
            try
            {
                // The sound event is sent before the await. The finally block sends the stop event
                // whether the task completes, faults or is cancelled, and any exception still
                // reaches the caller.
                await action;
            }
            finally
            {
                CoinsFlyingSounds.StateMachine.SendEvent(SoundStopState);
            }
        }
    }
}
