/*
 * Creates and runs the popup shown when re-spins end. Initialization reads the current spin
 * response and config to pick between a jackpot popup and a regular end popup, then writes the win
 * amount. Once the popup is opened, it is shown and then hidden as soon as it idles or its close
 * button is pressed, whichever happens first. The popup is always closed at the end. Stage
 * cancellation is swallowed in both phases.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.End;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Jackpots.Ui;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using Monosyne.Ext;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Popus
{
    public class Slot349SingleStructureReSpinsEndPopupAutoButtonCloseController :
        SingleStructureReSpinsEndPopupControllerBase<EndOfReSpinsPopup>
    {
        private const string DoublePattern = "_double";
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<Slot349MaasSpinModel> _responseProvider;
        private readonly Slot349Config _config;

        public Slot349SingleStructureReSpinsEndPopupAutoButtonCloseController(ISlotUiControlFactory slotUiControlFactory,
            EndReSpinPopupDto endReSpinPopupDto,
            IStageHolder stageHolder,
            IResponseProvider<Slot349MaasSpinModel> responseProvider,
            Slot349Config config) : base(slotUiControlFactory, endReSpinPopupDto,
            stageHolder)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
            _config = config;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // The stage's token is used because this override gets none; cancelling the stage
                // ends creation early.
                CancellationToken cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
                await CreatePopup(cancellationToken);

                InitializePopup(Popup);

                // Runs only after creation and InitializePopup finish; the win is formatted with
                // comma separators.
                Popup.SetWinAmountText(_responseProvider.Current.WinAmount.ToCommaSeparatedString());
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
        }

        private async Task CreatePopup(CancellationToken token)
        {
            // Gives "_double" when the mode id equals the configured double-jackpot mode,
            // otherwise empty; only the jackpot popup uses it.
            var pattern = _responseProvider.Current.ReSpinMode.ReSpinModeId == _config.ParamsConfig.DoubleJackpotReSpinModeId
                ? DoublePattern
                : string.Empty;
            // Mode id 1 gives index "0" and any other id gives "1"; e.g. mode 2 yields "1". Only
            // the regular popup uses this index.
            var popupId = _responseProvider.Current.ReSpinMode.ReSpinModeId == 1 ? 0 : 1;
            
            // Despite its name, this value is passed only to the regular end popup, not to the
            // jackpot one.
            var jackpotPattern = GetPopupPattern();
            // With jackpots present, only the first reward entry picks the popup, and its id goes
            // through the config mapping. First throws when RewardData is empty.
            if (_responseProvider.Current.Jackpots != null)
            {
                var jackpot = _responseProvider.Current.Jackpots.RewardData.First();
                var id = _config.JackpotMapping.Mapping[jackpot.JackpotId].ToString();
                Popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot349JackpotPopup>(token, id, pattern);
            }
            else
            {
                Popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot349EndOfReSpinsPopup>(token, popupId.ToString(), jackpotPattern);
            }
        }

        /// <summary>
        /// Chooses the regular popup suffix. Double-jackpot mode always gives "_double". Otherwise
        /// a missing or false DoubledRespin gives empty, and true gives "_double"; e.g. regular
        /// mode with DoubledRespin true yields "_double".
        /// </summary>
        private string GetPopupPattern()
        {
            if (_responseProvider.Current.ReSpinMode.ReSpinModeId == _config.ParamsConfig.DoubleJackpotReSpinModeId)
            {
                return DoublePattern;
            }
            
            if (_responseProvider.Current.DoubledRespin is null || !_responseProvider.Current.DoubledRespin.DoubledRespin)
            {
                return string.Empty;
            }
            
            return DoublePattern;
        }

        protected override async Task OnPopupOpenedAsync(CancellationToken token)
        {
            try
            {
                await Popup.ShowAsync(token);
                // WhenAny returns on whichever finishes first, idling or a close press; the other
                // wait is not observed further.
                await Task.WhenAny(Popup.IdleAsync(token),
                    TaskUtils.FromEvent(handler => Popup.CloseButtonPressed += handler,
                        handler => Popup.CloseButtonPressed -= handler, token));

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
            finally
            {
                // Runs even after cancellation or an exception, so the popup is closed even when
                // HideAsync was skipped.
                Popup.Close();
            }
        }

        /// <summary>
        /// Close presses are already handled through the event awaited in OnPopupOpenedAsync, so
        /// nothing more is done here.
        /// </summary>
        protected override Task OnCloseButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
