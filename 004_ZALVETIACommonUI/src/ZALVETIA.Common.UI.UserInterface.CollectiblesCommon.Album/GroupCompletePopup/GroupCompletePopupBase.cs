using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album.GroupCompletePopup
{
    /// <summary>
    /// The popup of an album feature shown when a group (set) of the album is complete: it shows the group, its
    /// image and the prize; the collect button plays the coin blast, hides the content and closes the popup.
    /// </summary>
    public abstract class GroupCompletePopupBase : PopupV3<Unit>
    {
        protected GroupCompletePopupBase(ContainerNode node) : base(node)
        {
        }

        public abstract ContainerNode SetImageHolder { get; }

        protected abstract ControlNode CoinBlast { get; }

        protected new abstract ControlNode Content { get; }

        protected abstract BitmapTextNode Prize { get; }

        protected abstract MultilineBitmapTextNode SetProgressText { get; }

        protected abstract ButtonNode CollectPrizeButton { get; }

        /// <summary>The coin blast's state that plays it.</summary>
        protected abstract string AnimState { get; }

        /// <summary>The content's state that hides it.</summary>
        protected abstract string HideState { get; }

        public abstract void SetGroupName(string groupName);

        public abstract void SetGroupNameUnderImage(string groupName);

        public abstract Task UpgradeHeroStateAsync(int remainingGroupsCount, CancellationToken cancellationToken);

        protected override void OnInitialize()
        {
            base.OnInitialize();
            CollectPrizeButton.Clicked += OnCollectPrizeClicked;
        }

        private async void OnCollectPrizeClicked()
        {
            CollectPrizeButton.Clicked -= OnCollectPrizeClicked;
            try
            {
                await CoinBlast.PostStateMachineEventAsync(AnimState, _cancelationToken);
                await Content.PostStateMachineEventAsync(HideState, _cancelationToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            Close(Unit.Nothing);
        }
    }
}
