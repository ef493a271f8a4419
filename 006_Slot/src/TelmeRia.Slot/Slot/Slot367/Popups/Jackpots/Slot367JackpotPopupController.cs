/*
 * Queues and shows jackpot win popups for Slot367. A jackpot id arrives either directly or from a
 * winning icon through the icons provider. Its named type is found by a reverse lookup in the
 * type-to-id mapping. The amount comes from the jackpot panel data, or, for the social jackpot,
 * from the current spin response. Popup data is queued first; a social jackpot then plays its win
 * on the social controller before the popup is shown.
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
using TelmeRia.Slot.Slot.Slot367.Model;

namespace TelmeRia.Slot.Slot.Slot367.Popups.Jackpots
{
    internal class Slot367JackpotPopupController
    {
        /// <summary>
        /// Every popup queued here uses a multiplier of 1.
        /// </summary>
        private const int Multiplier = 1;

        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IJackpotPanelDataProvider _panelDataProvider;
        private readonly IResponseProvider<Slot367MaasSpinModel> _spinResponse;
        private readonly ISocialJackpotItemController _socialJackpotController;

        public Slot367JackpotPopupController(
            IJackpotPopupController jackpotPopupController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            JackpotIconsProvider jackpotIconsProvider,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IJackpotPanelDataProvider panelDataProvider,
            IResponseProvider<Slot367MaasSpinModel> spinResponse,
            ISocialJackpotItemController socialJackpotController)
        {
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotIconsProvider = jackpotIconsProvider;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _panelDataProvider = panelDataProvider;
            _spinResponse = spinResponse;
            _socialJackpotController = socialJackpotController;
        }

        public Task AddJackpotPopupAsync(
            IconIndex icon,
            CancellationToken token)
        {
            var jackpotId = _jackpotIconsProvider.GetJackpotId(icon.DrawableIndex);
            return AddJackpotPopupAsync(jackpotId, token);
        }

        public async Task AddJackpotPopupAsync(
            int jackpotId,
            CancellationToken token)
        {
            var jackpotValue = GetJackpotValue(jackpotId);
            var jackpotPopupDto = new JackpotPopupDto(jackpotId, Multiplier, jackpotValue);
            // The entry is queued before either await, so it is already in the queue when the
            // social win plays and when the popup is shown.
            _jackpotPopupDataQueue.Put(jackpotPopupDto);

            // For the social jackpot, the win animation is awaited fully before the popup appears.
            if(GetNamedJackpotType(jackpotId) == NamedJackpot.Social)
                await _socialJackpotController.PlayCurrentWinAsync(jackpotValue, token);
            
            await _jackpotPopupController.ShowPopupAsync(token);
        }

        public long GetJackpotValue(int jackpotId)
        {
            var namedJackpot = GetNamedJackpotType(jackpotId);
            if (namedJackpot != NamedJackpot.Social)
                return _panelDataProvider.GetDataForType(namedJackpot).Amount;

            // The social amount is taken from the current spin response and floored to a whole
            // number, so 12.7 becomes 12. A response with no social jackpot data gives 0.
            var slot367SocialJackpotDto = _spinResponse.Current.SocialJackpot;
            if (slot367SocialJackpotDto != null)
                return (long)Math.Floor(slot367SocialJackpotDto.JackpotWin);
            
            return 0;
        }

        private NamedJackpot GetNamedJackpotType(int jackpotId)
        {
            // This is a reverse lookup. First throws InvalidOperationException when no mapping
            // entry has this id, and when two types share an id, the earlier entry wins.
            return _typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == jackpotId)
                                         .Key;
        }
    }
}
