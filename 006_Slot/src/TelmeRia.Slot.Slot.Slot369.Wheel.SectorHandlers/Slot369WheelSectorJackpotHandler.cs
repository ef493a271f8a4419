/*
 * Handles a wheel stop on a regular jackpot sector. It maps its configured type to a jackpot id,
 * then reads that jackpot's current amount from the panel data. It writes the amount into the
 * response as the win and queues a popup entry for it. The footer is then reset to the free-spin
 * win already accumulated, the popup is shown, and the prize is counted up on top of that footer
 * value. The result processor reads the win amount written here once Handle returns.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Slot.Slot369.Config;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot369.Wheel.SectorHandlers
{
    public class Slot369WheelSectorJackpotHandler : ISlot369WheelSectorHandler
    {
        /// <summary>
        /// Sector type key; it is both the value Type returns for handler matching and the key into
        /// the wheel config's jackpot id mapping.
        /// </summary>
        private readonly string _type;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly Slot369WheelConfig _wheelConfig;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IJackpotPanelDataProvider _panelDataProvider;
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly IFooterWinAmountCalculatorController _winAmountCalculatorController;
        private readonly IResponseProvider<Slot369MaasSpinModel> _modelProvider;

        public Slot369WheelSectorJackpotHandler(
            string type,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            Slot369WheelConfig wheelConfig,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IJackpotPanelDataProvider panelDataProvider,
            IJackpotPopupController jackpotPopupController,
            IFooterWinAmountController winAmountController,
            IFooterWinAmountCalculatorController winAmountCalculatorController,
            IResponseProvider<Slot369MaasSpinModel> modelProvider
        )
        {
            _type = type;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _wheelConfig = wheelConfig;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _panelDataProvider = panelDataProvider;
            _jackpotPopupController = jackpotPopupController;
            _winAmountController = winAmountController;
            _winAmountCalculatorController = winAmountCalculatorController;
            _modelProvider = modelProvider;
        }

        public string Type()
        {
            return _type;
        }
        
        public async Task Handle(Slot369MaasMinigameResponse response, CancellationToken token)
        {
            // The config maps this handler's type to a jackpot id, which drives both the prize
            // lookup and the popup entry.
            int jackpotId = _wheelConfig.JackpotTypeToIdMapping[_type];
            long prize = GetJackpotValue(jackpotId);
            
            // Set before anything is awaited, so the result processor sees winAmount > 0 and
            // credits the balance after Handle completes.
            response.winAmount = prize;
                
            // The popup entry has to be queued before ShowPopupAsync, which is the step that
            // displays it.
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(jackpotId, 1, prize));
                
            // Stays 0 when no spin model exists yet, so the footer then starts counting from zero.
            long prev = 0;

            if (_modelProvider.Current != null)
            {
                prev = _modelProvider.Current.FreeSpinAccumulatedWin;
            }
                
            // The footer starts from the accumulated free-spin win so the count-up below adds the
            // prize to it. For example, with 500 accumulated and a prize of 2000, it counts from
            // 500 to 2500.
            _winAmountController.SetAmount(prev);

            // The popup is awaited first, so the footer count-up only starts once it has been
            // shown.
            await _jackpotPopupController.ShowPopupAsync(token);
            await _winAmountCalculatorController.AddAmountAsync(prize, 1000, token);
        }

        /// <summary>
        /// Reverse lookup: it finds the first named jackpot whose mapped id equals jackpotId and
        /// returns that jackpot's panel amount. First throws when no entry matches. That exception,
        /// and any other thrown by the lookup, falls back to the Grand jackpot's amount.
        /// </summary>
        private long GetJackpotValue(int jackpotId)
        {
            try
            {
                var jackpotType = _typeToIdMappingConfig
                    .TypeToIdMapping
                    .First(p => p.Value == jackpotId);
            
                return _panelDataProvider.GetDataForType(jackpotType.Key).Amount;
            }
            catch (Exception)
            {
                return _panelDataProvider.GetDataForType(NamedJackpot.Grand).Amount;
            }
        }
    }
}
