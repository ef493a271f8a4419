/*
 * Sets out what every quest indicator on the side panel has to provide. That covers events for
 * swipes, clicks and call-to-action presses, the timer and progress display, toaster and mission
 * control, and the moves in and out as cancellable tasks. Subclasses supply the scene nodes
 * through the protected abstract properties and fill in the progress, toaster, button and sound
 * helpers. Only ToggleToasterAsync has a body here, and that body does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestsIndicator
{
    /// <summary>
    /// The indicator of a quest (daily, flash, chase, bonus) on the side panel: its mission progress, timer, toaster
    /// with call-to-action buttons, and the moves in and out of the panel.
    /// </summary>
    public abstract class QuestIndicatorUiControlBase : LayoutElementUiControl
    {
        protected QuestIndicatorUiControlBase(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Passes the swiped widget and the touch event along with the swipe.
        /// </summary>
        public abstract event Action<WidgetNode, AbstractTouchEvent> IndicatorSwiped;

        public abstract event Action IndicatorClicked;

        public abstract event Action ToasterCtaClicked;

        public abstract event Action OneBtnLetsGoCtaClicked;

        public abstract event Action TwoBtnToQuestCtaClicked;

        public abstract bool IsTimerShown { get; }

        public abstract ContainerNode IconHolder { get; }

        protected abstract ProgressBarNode Progressbar { get; }

        protected abstract BitmapTextNode AmountPercent { get; }

        protected abstract BitmapTextNode AmountGained { get; }

        protected abstract BitmapTextNode AmountRequired { get; }

        protected abstract ControlNode ToasterStates { get; }

        protected abstract ControlNode CtaBtnStates { get; }

        public abstract void SetTime(int hours, int minutes, int seconds);

        public abstract void ShowTimer();

        public abstract void ShowProgressBar();

        public abstract void ShowClaimButton();

        public abstract void ShowDefaultMissionIcon();

        public abstract void HideDefaultMissionIcon();

        public abstract void SetToasterMissionText(string missionText);

        public abstract void PrepareNextMission();

        public abstract void ResetIndicatorStates();

        public abstract void CheckAndResetTimerAnimation();

        public abstract void CheckAndResetClaimAnimation();

        /// <summary>
        /// The moves return tasks so a caller can wait for one to end before starting the next;
        /// each takes a token that stops it.
        /// </summary>
        public abstract Task IntroAsync(CancellationToken token);

        public abstract Task OutroAsync(CancellationToken token);

        public abstract Task IntroToLeftAsync(CancellationToken token);

        public abstract Task OutroToRightAsync(CancellationToken token);

        public abstract Task ShowDoneMissionAsync(CancellationToken token);

        /// <summary>
        /// Completes at once and ignores both tokens unless a subclass overrides it; the click
        /// token and the dispose token are passed separately.
        /// </summary>
        public virtual Task ToggleToasterAsync(CancellationToken clickToken, CancellationToken disposeToken)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Protected hooks for a subclass to call from its own code; nothing in this base calls
        /// them.
        /// </summary>
        protected abstract void SetProgressQuantity();

        protected abstract void SetProgressPercent();

        protected abstract void ShowToasterToQuestsButton();

        protected abstract void PlaySoundOnMove();
    }
}
