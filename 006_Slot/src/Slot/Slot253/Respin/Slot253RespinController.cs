/*
 * Builds the interval actions that the respin feature plays. At the start, coins fly from the
 * sparkle positions to their partner positions, and then the start popup shows. On a jackpot win,
 * the jackpot popup shows and the jackpot item is recalculated. At the end, the end-respins popup
 * shows. The popups run inside LazyTaskAction with the current stage's cancellation token, read
 * when each action is built. Coin pairs come from the current spin response's dynamic icons, and
 * each coin's value comes from the coins value provider.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start;
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using TelmeRia.Slot.Slot.Slot253.Sticky;

using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

using Slots.Common.API.Model.Machine;
using Slots.Common.StagesBase;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    public class Slot253RespinController : ISlot253RespinController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStickyIconsController _iconsController;
        private readonly SlotStagePopupController _popupController;
        private readonly ICoinsValuesProvider _valuesProvider;
        private readonly IJackpotDataProvider _dataProvider;
        private readonly IStickyUiControl _controller;
        private readonly IReelCoverController _cover;
        private readonly IStageHolder _stage;

        /// <summary>
        /// Read from the stage holder on each access, so every action gets the token of the stage
        /// that is current when the action is built.
        /// </summary>
        private CancellationToken Token => this._stage.CurrentStage.StageCancellationToken;

        public Slot253RespinController(
            IResponseProvider<SpinResponse> responseProvider,
            SlotStagePopupController popupController,
            IStickyUiControl controller,
            ICoinsValuesProvider valuesProvider,
            IReelCoverController cover,
            IStageHolder stage,
            IJackpotDataProvider dataProvider,
            IStickyIconsController iconsController)
        {
            this._responseProvider = responseProvider;
            this._popupController = popupController;
            this._iconsController = iconsController;
            this._valuesProvider = valuesProvider;
            this._dataProvider = dataProvider;
            this._controller = controller;
            this._cover = cover;
            this._stage = stage;
        }

        /// <summary>
        /// Maps reel positions 4, 9 and 14 to sparkle indexes 0, 1 and 2. The keys also decide
        /// which positions GetFixedDynamicIcons treats as sparkle positions.
        /// </summary>
        private readonly IDictionary<int, int> _sparklesMapping = new Dictionary<int, int>
        {
            { 4, 0 },
            { 9, 1 },
            { 14, 2 },
        };

        public AbstractIntervalAction GetStartAnimations()
        {
            // The coin flight finishes before the start popup appears.
            return new SequenceInterval(
                this.GetCoinsFlyAnimation(),
                new LazyTaskAction(this.ShowStartPopupAsync, this.Token));
        }

        public AbstractIntervalAction GetWinAnimations(int jackpotId)
        {
            return new LazyTaskAction(async token =>
            {
                await this.ShowJackpotPopupAsync(jackpotId);
                var item = this._dataProvider.GetJackpotItemById(jackpotId);
                // After the popup closes, the item is recalculated with its own multiplier and
                // total bet, and 0 is passed as the middle argument.
                item.Recalculate(item.Multiplier, 0, item.TotalBet);
            },
            this.Token);
        }

        public AbstractIntervalAction GetFinishAnimations()
        {
            return new LazyTaskAction(this.ShowFinishPopupAsync, this.Token);
        }

        private AbstractIntervalAction GetCoinsFlyAnimation()
        {
            var dynamicIcons = this.GetFixedDynamicIcons(this._responseProvider.Current);

            // With no sparkle icon in the response nothing flies, and the start sequence goes
            // straight to the popup.
            if (dynamicIcons.Count == 0)
            {
                return new EmptyIntervalAction();
            }

            var infos = new List<SeparateIconInfo>();

            foreach (var icon in dynamicIcons)
            {
                // From is the sparkle position (held in id) and To is the partner's position.
                // Value is the coin value for the icon id held in value. For example, a pair
                // starting at position 9 gets sparkle index 1.
                var info = new SeparateIconInfo
                {
                    From = icon.id,
                    To = icon.position,
                    Id = this._sparklesMapping[icon.id],
                    Value = this._valuesProvider.GetValue(icon.value)
                };

                infos.Add(info);
            }

            var showLoop = new FuncIntervalAction(() => this._iconsController.ShowStickyIcons(), autoreset: true);
            // The prize check runs first in the sequence. After it finishes, the cover, the sticky
            // icons and the separate action run together.
            var loopCoin = new LazyTaskAction(t => this._controller.VerifyIconPrizeAsync(infos, t), this.Token);
            var par = new ParallelInterval(
                this._cover.Show(),
                showLoop,
                this._controller.GetSeparateAction(infos));

            return new SequenceInterval(
                loopCoin,
                par);
        }

        /// <summary>
        /// Pairs each sparkle position with a matching coin. For every key of the sparkles mapping
        /// that has an icon at that position, it takes the first icon with the same value that is
        /// not on a sparkle position. It returns a new icon with id set to the sparkle position,
        /// position set to the partner's position, and the shared value. For example, value 7 at 4
        /// and value 7 at 11 give id 4 and position 11. Both matched icons are removed from the
        /// list, so no partner is used twice. First throws when no partner is left, so the response
        /// must hold one for each sparkle icon.
        /// </summary>
        private IList<DynamicIcon> GetFixedDynamicIcons(SpinResponse response)
        {
            var icons = response.GetDynamicIcons();
            var newIcons = new List<DynamicIcon>();

            foreach (var position in this._sparklesMapping.Keys)
            {
                var icon = icons.FirstOrDefault(x => x.position == position);

                if (icon != null)
                {
                    var doubleIcon = new DynamicIcon();
                    doubleIcon.id = position;
                    doubleIcon.value = icon.value;
                    icons.Remove(icon);

                    var pair = icons.First(x => x.value == doubleIcon.value && !this._sparklesMapping.Keys.Contains(x.position));
                    doubleIcon.position = pair.position;
                    icons.Remove(pair);

                    newIcons.Add(doubleIcon);
                }
            }

            return newIcons;
        }

        private Task ShowStartPopupAsync(CancellationToken token)
        {
            int respinCount = this._responseProvider.Current.ReSpinCount;

            return this._popupController.ShowNewPopupV3Async<StartReSpinPopup>(
                p => p.Init(respinCount, respinCount),
                token);
        }

        /// <summary>
        /// Uses the stage token read at call time, not the token given to the LazyTaskAction that
        /// wraps it.
        /// </summary>
        public Task ShowJackpotPopupAsync(int jackpotId)
        {
            var jackpotAmount = this._dataProvider.GetJackpotItemById(jackpotId).WinAmount;

            var config = new Action<Slot253JackpotPopup>(p =>
            {
                p.SetWinAmount(jackpotAmount);
                p.SetJackpot(jackpotId);
            });

            return this._popupController.ShowNewPopupV3Async(config, this.Token);
        }

        private Task ShowFinishPopupAsync(CancellationToken token)
        {
            // The flag is set when the response has any free spins at all.
            var isFreeOnSpins = this._responseProvider.Current.TotalFreeSpins > 0;
            var winAmount = this._responseProvider.Current.WinAmount;

            return this._popupController.ShowNewPopupV3Async(
                new Action<Slot253EndReSpinsPopup>(p => p.Init(winAmount, isFreeOnSpins)),
                token);
        }
    }
}
