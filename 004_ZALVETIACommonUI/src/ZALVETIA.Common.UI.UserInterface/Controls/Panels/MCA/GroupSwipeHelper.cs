/*
 * Changes a ribbon's title text when the shown message changes, using two text nodes and the
 * ribbon's state machine. SwipeBannerTitleAsync takes the previous and new titles from the message
 * list, and ChangeRibbonState chooses swipe, intro, outro or hide depending on which titles are
 * empty.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common.API.Model.LobbyService.InApp;

namespace ZALVETIA.Common.UI.UserInterface.Panels.Mca
{
    public class GroupSwipeHelper
    {
        private const string IntroStateName = "intro";
        private const string OutroStateName = "outro";
        private const string HideStateName = "hide";

        private readonly List<UserMessage> _items;
        private readonly ControlNode _ribbonState;
        private readonly BitmapTextNode _currRibbonTitleTxt;
        private readonly BitmapTextNode _nextRibbonTitleTxt;

        public GroupSwipeHelper(List<UserMessage> items, BitmapTextNode currRibbonTitleTxt,
            BitmapTextNode nextRibbonTitleTxt, ControlNode ribbonState)
        {
            _items = items;
            _ribbonState = ribbonState;
            _currRibbonTitleTxt = currRibbonTitleTxt;
            _nextRibbonTitleTxt = nextRibbonTitleTxt;
        }

        /// <summary>
        /// Acts only on the item whose index equals currentBannerIndex, so an out-of-range index
        /// does nothing. The previous title comes from the item before it and wraps at 0: with
        /// titles A, B, C, index 0 goes from C to A and index 2 goes from B to C.
        /// </summary>
        public async Task SwipeBannerTitleAsync(int currentBannerIndex, string swipeState)
        {
            for (var i = 0; i < _items.Count; i++)
            {
                if (i == currentBannerIndex)
                {
                    string currentTitle;
                    if (i == 0)
                    {
                        currentTitle = _items[_items.Count - 1].Title;
                    }
                    else
                    {
                        currentTitle = _items[i -1].Title;
                    }

                    var nextTitle = _items[i].Title;

                    await this.ChangeRibbonState(currentTitle, nextTitle, swipeState);

                    // After the transition, the current text node holds the new title whatever
                    // state the ribbon ends in. An empty or null new title is written as is.
                    this._currRibbonTitleTxt.TextRenderer.Text = nextTitle;
                }
            }
        }

        /// <summary>
        /// The four conditions exclude each other, so exactly one transition is awaited per call.
        /// swipeState is used only when both titles are non-empty.
        /// </summary>
        private async Task ChangeRibbonState(string currentTitle, string nextTitle, string swipeState)
        {
            if (!currentTitle.IsNullOrEmpty() && !nextTitle.IsNullOrEmpty())
            {
                await this.StateToSwipe(currentTitle, nextTitle, swipeState);
            }

            if (currentTitle.IsNullOrEmpty() && !nextTitle.IsNullOrEmpty())
            {
                await this.StateToIntro(nextTitle);
            }

            if (!currentTitle.IsNullOrEmpty() && nextTitle.IsNullOrEmpty())
            {
                await this.StateToOutro(currentTitle);
            }

            if (currentTitle.IsNullOrEmpty() && nextTitle.IsNullOrEmpty())
            {
                await this.StateToHide();
            }
        }

        private Task StateToSwipe(string currentTitle, string nextTitle, string swipeState)
        {
            // Both texts are set before the event is posted, so the transition starts with the
            // outgoing and incoming titles already in place.
            _currRibbonTitleTxt.TextRenderer.Text = currentTitle;
            _nextRibbonTitleTxt.TextRenderer.Text = nextTitle;

            return _ribbonState.PostStateMachineEventAsync(swipeState);
        }

        private Task StateToIntro(string title)
        {
            _currRibbonTitleTxt.TextRenderer.Text = title;

            return _ribbonState.PostStateMachineEventAsync(IntroStateName);
        }

        private Task StateToOutro (string title)
        {
            _currRibbonTitleTxt.TextRenderer.Text = title;

            return _ribbonState.PostStateMachineEventAsync(OutroStateName);
        }

        private Task StateToHide()
        {
            return _ribbonState.PostStateMachineEventAsync(HideStateName);
        }
    }
}
