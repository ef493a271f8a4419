/*
 * Wheel of fortune bonus for slot 134. ShowAsync must run first: it creates the wheel popup, fills
 * its sectors from the total bet and the configured coin multipliers, and opens it. Run then spins
 * the wheel and sends the scatter request with the index the popup returns. It stops the wheel on
 * the server's choice, closes the popup, and returns the chosen scatter info together with the
 * progressive prize.
 */
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Components.ProgressPanel;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Navigation;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot134.Scatter
{
    internal class Slot134WheelOfFortuneBonus : ProgressBonus
    {
        protected readonly IWheelOfFortuneConfig SlotConfig;
        protected readonly SlotPopupController PopupController;
        protected IWheelOfFortunePopup Popup;
        protected GameFeatureManager BetManager;
        protected System.Threading.CancellationToken CancellationToken;

        /// <summary>
        /// Wheel sector values are this total times each multiplier.
        /// </summary>
        protected virtual long TotalBet => BetManager.TotalFeatureValue;
        protected virtual float[] Multipliers => SlotConfig.CoinsMultipliers;

        public Slot134WheelOfFortuneBonus(IEventAggregator eventAggregator, IWheelOfFortuneConfig slotConfig) : base(eventAggregator)
        {
            SlotConfig = slotConfig;
            PopupController = new SlotPopupController(eventAggregator);
        }

        public override void InitializeData(MachineEnvironment machineEnvironment)
        {
            base.InitializeData(machineEnvironment);
            BetManager = machineEnvironment.BetManager;
            CancellationToken = machineEnvironment.CancellationTokenSource.Token;
        }

        public virtual async Task ShowAsync()
        {
            Popup = await CreateScatterPopupAsync();
            Popup.InitSectors(TotalBet, Multipliers);
            // This call is not awaited; the method waits for the popup's own show animation
            // instead.
            PopupController.ShowAsyncV3((GameComponent)Popup);
            await Popup.ShowAsync();
        }

        public override async Task<ProgressBonusResult> Run(SpinResult spinResult)
        {
            int rotateIndex = await Popup.StartRotateAsync();
            // The index comes from StartRotateAsync, and Slot134WheelOfFortunePopup always returns
            // 0 from it.
            var response = await MiniGameRequestor.SendScatterRequestAsync(rotateIndex);
            if (response == null)
            {
                // A null response becomes a cancellation, which the wheel component catches and
                // ignores.
                throw new System.OperationCanceledException("response is null");
            }

            await Popup.StopRotateAsync(response);
            Popup.Close();
            return GetSlotBonusResult(response);
        }

        protected virtual async Task<IWheelOfFortunePopup> CreateScatterPopupAsync()
        {
            return await UiControlFactory.CreateAndInitializeAsync<Slot134WheelOfFortunePopup>(CancellationToken);
        }

        protected virtual ProgressBonusResult GetSlotBonusResult(TelmeRia.Core.ReelNetAPI.Model.ScatterResponse response)
        {
            // Choose picks the winning entry from ScatterInfos, and it is the same index the popup
            // uses to stop the wheel.
            var scatterInfo = response.ScatterInfos[response.Choose];

            return new ProgressBonusResult
            {
                ScatterInfo = scatterInfo,
                ProgressivePrize = response.ProgressivePrize
            };
        }
    }
}
