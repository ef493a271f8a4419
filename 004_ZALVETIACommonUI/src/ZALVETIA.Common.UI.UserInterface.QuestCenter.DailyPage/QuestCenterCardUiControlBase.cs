/*
 * Abstract base for quest center mission cards: subclasses supply the nodes, button events, state
 * animations and layout hooks, while the base holds a logger and fills in the progress display.
 * SetProgressBarText chooses between an achieved/required display and a percent display by the
 * size of the target, writes the texts, calls the subclass hook for that display and then sets the
 * bar's numeric value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using XLog;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DailyPage
{
    public abstract class QuestCenterCardUiControlBase : LayoutElementUiControl
    {
        /// <summary>
        /// Named after the concrete subclass, because GetType() is evaluated at run time.
        /// </summary>
        protected readonly Logger Log;

        public abstract ContainerNode IconHolder { get; }
        protected abstract ProgressBarNode Progressbar { get; }
        protected abstract BitmapTextNode AmountPercent { get; }
        protected abstract BitmapTextNode AmountGained { get; }
        protected abstract BitmapTextNode AmountRequired { get; }
        public abstract LinearLayoutGroupNode Rewards { get; }
        public abstract BitmapTextNode BingePointsReward { get; }
        public abstract BitmapTextNode MoreRewardsButtonText { get; }
        public abstract LinearLayoutGroupNode ToolTipRowHolder { get; }

        public abstract event Action LetsGoButtonClicked;
        public abstract event Action CollectButtonClicked;
        public abstract event Action ShowMoreRewardsClicked;

        public abstract Task ShowStaticActiveAsync(CancellationToken disposeToken);
        public abstract Task ShowLockedAsync(CancellationToken disposeToken);
        public abstract Task ShowStaticCollectedAsync(CancellationToken disposeToken);
        public abstract Task ShowCollectAsync(CancellationToken disposeToken);
        public abstract Task ShowUnlockActiveAnimationAsync(CancellationToken disposeToken);
        public abstract Task ShowCollectedAnimationAsync(CancellationToken disposeToken);
        public abstract Task ShowStaticCollectAsync(CancellationToken disposeToken);

        public abstract void ShowDefaultMissionIcon();
        public abstract void HideDefaultMissionIcon();

        protected abstract void SetProgressQuantity();
        protected abstract void SetProgressPercent();

        public abstract void HideShowMoreRewardsButton();
        public abstract void ShowMoreRewardsButton();
        public abstract void ShowBingePointsBadge();
        public abstract void HideBingePointsBadge();
        public abstract void SetToasterMissionText(string missionText);

        public abstract Task ShowMoreRewardsTooltipAsync(CancellationToken clickToken, CancellationToken disposeToken);

        #region Constructor

        protected QuestCenterCardUiControlBase(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
            Log = LogManager.Default.GetLogger(GetType().Name);
        }

        #endregion

        #region Presentation Methods

        /// <summary>
        /// A null target is logged as a warning and leaves the texts and the bar unchanged.
        /// </summary>
        internal void SetProgressBarText(CompletionTargetModel target)
        {
            if (target == null)
            {
                Log.Warn("SetProgressBarText target is null.");
                return;
            }

            // Targets up to 100 show counts: Achieved 20 and Required 50 go through
            // ToShortenedString into the two text nodes. A target such as Required 250 shows only
            // Progress as percent text. In both cases the text is written before the hook that
            // switches the layout.
            if (target.Required <= 100)
            {
                var achieved = target.Achieved.ToShortenedString();
                var required = target.Required.ToShortenedString();

                AmountGained.TextRenderer.Text = achieved;
                AmountRequired.TextRenderer.Text = required;

                SetProgressQuantity();
            }
            else
            {
                AmountPercent.TextRenderer.Text = target.Progress.ToString();

                SetProgressPercent();
            }

            // Runs for both displays; Progress is divided by 100 for the bar, so 45 gives 0.45.
            Progressbar.Numeric.Value = target.Progress / 100f;
        }

        #endregion
    }
}
