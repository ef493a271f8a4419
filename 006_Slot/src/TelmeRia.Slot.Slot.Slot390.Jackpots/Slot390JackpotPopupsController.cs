/*
 * Queues and shows jackpot win popups, and computes the win amount for a jackpot id. An icon is
 * turned into a jackpot id, and the id into a named jackpot type through the type-to-id mapping.
 * The type decides where the amount comes from: the panel data for regular jackpots, or the
 * current spin response for the social jackpot. The popup DTO is queued before the popup
 * controller is asked to show, and a social win first plays on the social jackpot item.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Model;

namespace TelmeRia.Slot.Slot.Slot390.Jackpots
{
    internal class Slot390JackpotPopupsController
    {
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IJackpotPanelDataProvider _panelDataProvider;
        private readonly IResponseProvider<Slot390MaasSpinModel> _spinResponse;
        private readonly ISocialJackpotItemController _socialJackpotController;

        public Slot390JackpotPopupsController(IJackpotPopupController jackpotPopupController, JackpotPopupDataQueue jackpotPopupDataQueue,
            JackpotIconsProvider jackpotIconsProvider, IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IJackpotPanelDataProvider panelDataProvider, IResponseProvider<Slot390MaasSpinModel> spinResponse, ISocialJackpotItemController socialJackpotController)
        {
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotIconsProvider = jackpotIconsProvider;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _panelDataProvider = panelDataProvider;
            _spinResponse = spinResponse;
            _socialJackpotController = socialJackpotController;
        }

        public Task AddJackpotPopupAsync(IconIndex icon, CancellationToken token, int multiplier = 1)
        {
            // The icon's drawable index identifies the jackpot, and the multiplier is passed
            // through unchanged.
            var jackpotId = _jackpotIconsProvider.GetJackpotId(icon.DrawableIndex);
            return AddJackpotPopupAsync(jackpotId, token, multiplier);
        }
        
        public async Task AddJackpotPopupAsync(int jackpotId, CancellationToken token, int multiplier = 1)
        {
            var winAmount = GetJackpotValue(jackpotId, multiplier);
            var popupDto = new JackpotPopupDto(jackpotId, multiplier, winAmount);
            // The DTO is queued before any await, so it is already in the queue when
            // ShowPopupAsync is called.
            _jackpotPopupDataQueue.Put(popupDto);
            if (GetNamedJackpotType(jackpotId) == NamedJackpot.Social)
            {
                // Only the social jackpot plays its own win sequence, and that sequence finishes
                // before the popup is shown.
                await _socialJackpotController.PlayCurrentWinAsync(winAmount, token);
            }
            await _jackpotPopupController.ShowPopupAsync(token);
        }
        
        public long GetJackpotValue(int jackpotId, int multiplier = 1)
        {
            var type = GetNamedJackpotType(jackpotId);
            if (type != NamedJackpot.Social)
            {
                // Example: a panel amount of 5000 with multiplier 3 gives 15000.
                return _panelDataProvider.GetDataForType(type).Amount * multiplier;
            }

            // The social amount ignores the multiplier. It is JackpotWin from the current spin
            // response, cast to long, or 0 if the response carries no social jackpot.
            var socialJackpot = _spinResponse.Current.SocialJackpot;
            if (socialJackpot != null) return (long)socialJackpot.JackpotWin;
            return 0;
        }

        private NamedJackpot GetNamedJackpotType(int jackpotId)
        {
            // First throws InvalidOperationException if no type maps to the id. If several types
            // share an id, the first in the mapping's enumeration order is returned.
            return _typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == jackpotId).Key;
        }
    }
}
