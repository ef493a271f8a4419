/*
 * Runs the gold or silver progressive minigame that follows a bonus-triggering spin. Run shows an
 * overlay, picks the minigame type from the spin's minigame id, builds the minigame popup and
 * waits for it to close. It then returns the prize, or 0 when the popup holds no result. While it
 * plays, the minigame calls back into ShowWinPopup, which resets the jackpot on a jackpot win and
 * shows the matching win popup. Every popup's back navigation cancels the same token source, and
 * IsCancelled reads that token.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared;
using TelmeRia.Slot.Components.InnerJackpot;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Components.ProgressPanel;
using Monosyne;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot112.ScatterMinigame;

namespace TelmeRia.Slot.Slot.Slot112.ProgressPanel
{
    internal class Slot112ProgressBonus : ProgressBonus
    {
        private const string GoldScenePath = "slot/popups/progressbar/gold/scene.object";
        private const string SilverScenePath = "slot/popups/progressbar/silver/scene.object";

        private const string GoldJackpotWinPopupName = "win_gold";
        private const string SilverJackpotWinPopupName = "win_silver";
        private const string WinPopupName = "win";

        /// <summary>
        /// Delay value passed to Utils.ShowGlobalOverlay before the minigame popup opens.
        /// </summary>
        private const int ShowBonusPopupDelay = 500;

        /// <summary>
        /// Created once per instance and never replaced, so after one back navigation IsCancelled
        /// stays true for the rest of this object's life.
        /// </summary>
        private readonly CancellationTokenSource _cancellationToken;
        private readonly InnerJackpotComponent _jackpotComponent;
        private readonly SlotPopupController _popupController;

        /// <summary>
        /// Set at the start of Run; CreateMiniGamePopup and ShowWinPopup read it, so they rely on
        /// Run having assigned it first.
        /// </summary>
        private Slot112ScatterMiniGameType _miniGameType; 

        public bool IsCancelled => _cancellationToken.IsCancellationRequested;

        public Slot112ProgressBonus(IEventAggregator eventAggregator, InnerJackpotComponent jackpotComponent) : base(eventAggregator)
        {
            _jackpotComponent = jackpotComponent;
            _cancellationToken = new CancellationTokenSource();
            _popupController = new SlotPopupController(eventAggregator);
            
            // Registers both progressive ids as the minigames this bonus handles.
            WithIds(new List<int> { (int)ProgressiveBonusType.VIVA_GOLD, (int)ProgressiveBonusType.VIVA_SILVER });
        }

        public override async Task<ProgressBonusResult> Run(SpinResult spinResult)
        {   
            await Utils.ShowGlobalOverlay(EventAggregator, ShowBonusPopupDelay);

            EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            // Only VIVA_SILVER selects Silver; any other id, including one not registered above,
            // selects Gold.
            _miniGameType = spinResult.minigameId == (int)ProgressiveBonusType.VIVA_SILVER ? 
                Slot112ScatterMiniGameType.Silver : Slot112ScatterMiniGameType.Gold;
            Slot112ScatterMinigamePopup miniGamePopup = CreateMiniGamePopup(spinResult);
            await _popupController.ShowAsyncV3(miniGamePopup);
            // PopupIsClosed is sent only after the awaited show completes; if showing throws, the
            // opened message has no matching close.
            EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();

            return new ProgressBonusResult { ProgressivePrize = miniGamePopup.MiniGameResult?.ProgressivePrize ?? 0 };
        }

        private Slot112ScatterMinigamePopup CreateMiniGamePopup(SpinResult spinResult)
        {
            string scenePath = _miniGameType == Slot112ScatterMiniGameType.Gold ? GoldScenePath : SilverScenePath;
            
            Slot112ScatterMinigamePopup popup = UiControlFactory.CreateAndInitialize<Slot112ScatterMinigamePopup>(scenePath)
                .WithWinPopup(ShowWinPopup);

            popup.OnNavigatedBack += () =>
            {
                _cancellationToken.Cancel();
            };
            
            // The current jackpot is looked up by the integer value of the chosen minigame type,
            // and the popup is set up with it.
            popup.ConfigurePopupComponents(_jackpotComponent.Panel.GetActualJackpot((int)_miniGameType));
            popup.PostInitialize(MiniGameRequestor, spinResult);
            return popup;
        }

        private Task ShowWinPopup(bool isJackpotWon, long winAmount)
        {
            // The jackpot is reset before the win popup is built, so the panel no longer shows the
            // won amount while the popup is open.
            if (isJackpotWon)
            {
                _jackpotComponent.Panel.ResetJackpot((int)_miniGameType);
            }

            // A jackpot win picks win_gold or win_silver by type; a non-jackpot win uses win for
            // either type.
            string winPopupName = isJackpotWon ? (_miniGameType == Slot112ScatterMiniGameType.Gold ? GoldJackpotWinPopupName : SilverJackpotWinPopupName) : WinPopupName;
            Slot112MiniGameWinPopup winPopup = UiControlFactory.CreateAndInitialize<Slot112MiniGameWinPopup>(winPopupName);
            winPopup.OnNavigatedBack += () =>
            {
                _cancellationToken.Cancel();
            };
            winPopup.SetWin(winAmount);
            // The returned task completes when the win popup closes, so the minigame can wait for
            // the player to dismiss it.
            return _popupController.ShowAsyncV3(winPopup);
        }
    }
}
