/*
 * Fills the popup from a progress DTO and moves its items forward. Initialize stores the DTO and
 * writes the picks, the multiplier, the progress text and the item states. Both update methods
 * first play fill on the current item. The bonus version then plays the pyramid animation, while
 * the other switches to a new DTO and redraws the progress and items.
 */
using Slots.Common.Helpers;
using System.Linq;
using Monosyne.Scene.V3;
using Monosyne.Renderers;
using Monosyne.Ext;
using System.Threading;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using System.Threading.Tasks;
using System.Collections.Generic;
using Autofac;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup
{
    public partial class Slot311ProgressiveStatePopup
    {
        private Slot311ProgressiveStatePopupDto _popupDto;

        public void Initialize(Slot311ProgressiveStatePopupDto popupDto)
        {
            _popupDto = popupDto;
            SetupFields();
            SetupCurrentProgress();
            SetupItems();
        }

        public async Task UpdatePuzzleWithBonusAsync(CancellationToken token)
        {
            // The linked source cancels when either the caller token or _cancelationToken does,
            // and it is disposed when the block ends.
            using (var linked = CancellationTokenSource.CreateLinkedTokenSource(token, _cancelationToken))
            {
                await GetItems()[_popupDto.CurrentPoint].PostStateMachineEventAsync("fill", linked.Token).WithCancellation(linked.Token);

                await _sceneObject.PostStateMachineEventAsync("anim_piramyde", linked.Token).WithCancellation(linked.Token);
            }
        }

        public async Task UpdatePuzzleAsync(Slot311ProgressiveStatePopupDto currentDto, CancellationToken token)
        {
            using (var linked = CancellationTokenSource.CreateLinkedTokenSource(token, _cancelationToken))
            {
                await GetItems()[_popupDto.CurrentPoint].PostStateMachineEventAsync("fill", linked.Token).WithCancellation(linked.Token);
            }

            // Assigned only after the fill, so the fill targets the old CurrentPoint. The picks
            // and multiplier text are not rewritten.
            _popupDto = currentDto;
            SetupCurrentProgress();
            SetupItems();
        }

        /// <summary>
        /// CurrentPoint indexes the item list, so it must be between 0 and Count - 1. Example:
        /// progress 3 with size 5 shows "3/5".
        /// </summary>
        private void SetupCurrentProgress()
        {
            (GetItemTexts()[_popupDto.CurrentPoint].TextLineRenderer as ITextRenderer).Text = 
                $"{_popupDto.CurrentProgress}/{_popupDto.ProgressSize}";
        }

        private void SetupFields()
        {
            (_pick_text.TextLineRenderer as ITextRenderer).Text = _popupDto.FinalPicks.ToString();
            (_multi_text.TextLineRenderer as ITextRenderer).Text = $"{_popupDto.Multiplier}x";
        }

        private void SetupItems()
        {
            var items = GetItems();

            // With CurrentPoint 2, items 0 and 1 get full, item 2 gets progress, and later items
            // get no event.
            for (int i = 0; i < items.Count; i++)
            {
                if (i < _popupDto.CurrentPoint)
                {
                    items[i].PostStateMachineEvent("full");
                }
                else if (i == _popupDto.CurrentPoint)
                {
                    items[i].PostStateMachineEvent("progress");
                }
            }
        }

        /// <summary>
        /// Builds a new list on every call; a node's position in the list is the point number used
        /// as its index.
        /// </summary>
        private IList<ContainerNode> GetItems() => (_sceneObject as ContainerNode).FindAllByPattern<ContainerNode>("item_{0}", 0).ToList();
        private IList<BitmapTextNode> GetItemTexts() => GetItems().Select(n => n.FindById<BitmapTextNode>("watermark_text")).ToList();
    }
}
