/*
 * Shows jackpot win popups. A win given as an icon is mapped to a jackpot id, and the id is mapped
 * back to a named jackpot type. The amount comes from the jackpot panel data or, for the social
 * jackpot, from the current spin response. A popup entry is queued before the popup is shown, and
 * a social win first plays its win on the social jackpot item.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot354.Jackpots
{
    internal class Slot354JackpotPopupController
    {
        /// <summary>
        /// Every queued popup uses a multiplier of 1.
        /// </summary>
        private const int Multiplier = 1;
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IJackpotPanelDataProvider _panelDataProvider;
        private readonly IResponseProvider<Slot354MaasSpinModel> _spinResponse;
        private readonly ISocialJackpotItemController _socialJackpotController;

        public Slot354JackpotPopupController(
            IJackpotPopupController jackpotPopupController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            Slot354IconsConfig iconsConfig,
            JackpotIconsProvider jackpotIconsProvider,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IJackpotPanelDataProvider panelDataProvider,
            IResponseProvider<Slot354MaasSpinModel> spinResponse,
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

        public Task AddJackpotPopupAsync(IconIndex icon, CancellationToken token)
        {
            // The lookup uses the icon's drawable index, not its position on the reels.
            var jackpotId = _jackpotIconsProvider.GetJackpotId(icon.DrawableIndex);

            return AddJackpotPopupAsync(jackpotId, token);
        }

        public async Task AddJackpotPopupAsync(int jackpotId, CancellationToken token)
        {
            var amount = GetJackpotValue(jackpotId);
            var popupDto = new JackpotPopupDto(jackpotId, Multiplier, amount);
            // The entry is queued first, and ShowPopupAsync runs only after that and after any
            // social win playback.
            _jackpotPopupDataQueue.Put(popupDto);

            if (GetNamedJackpotType(jackpotId) == NamedJackpot.Social)
            {
                // A social win finishes its item playback before the popup is shown. Both calls
                // share the token, so cancelling it stops either step.
                await _socialJackpotController.PlayCurrentWinAsync(amount, token);
            }

            await _jackpotPopupController.ShowPopupAsync(token);
        }

        public long GetJackpotValue(int jackpotId)
        {
            var jackpotType = GetNamedJackpotType(jackpotId);
            if (jackpotType != NamedJackpot.Social)
            {
                // Any non-social type reads the Amount that the panel data provider holds for that
                // type.
                return _panelDataProvider.GetDataForType(jackpotType).Amount;
            }

            var socialJackpotData = _spinResponse.Current.SocialJackpot;
            // The fractional social win is floored, so 1234.9 becomes 1234. A response with no
            // SocialJackpot gives 0.
            return socialJackpotData != null ? (long)System.Math.Floor(socialJackpotData.JackpotWin) : 0;
        }

        private NamedJackpot GetNamedJackpotType(int jackpotId)
        {
            // This is a reverse lookup over the type-to-id map. First throws
            // InvalidOperationException when no type has this id, and if several types share one
            // id, the first in enumeration order wins.
            return _typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == jackpotId).Key;
        }
    }
}
