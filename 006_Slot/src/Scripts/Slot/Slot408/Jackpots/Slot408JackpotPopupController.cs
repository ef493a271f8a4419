/*
 * Turns a landed jackpot icon into a queued jackpot popup. The icon's drawable index is looked up
 * in the paytable mapping to get a jackpot id, that id is mapped back to its named jackpot type,
 * and the win amount is read from the current spin response. A popup DTO is queued. For the social
 * jackpot the social win animation is awaited first, and then the popup is shown.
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
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Slot.Slot.Slot408.Model;
using Monosyne.Ext;
using Slot408Jackpot = TelmeRia.Slot.Slot.Slot408.Api.Dto.Slot408SocialJackpot;

namespace TelmeRia.Slot.Slot.Slot408.Jackpots
{
    internal class Slot408JackpotPopupController
    {
        /// <summary>
        /// Every popup DTO built here carries this fixed multiplier of 1.
        /// </summary>
        private const int Multiplier = 1;

        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IResponseProvider<Slot408MaasSpinModel> _spinResponse;
        private readonly ISocialJackpotItemController _socialJackpotController;
        private readonly IJackpotPaytableIconToIdMappingConfig _paytableIconToIdMappingConfig;

        public Slot408JackpotPopupController(
            IJackpotPopupController jackpotPopupController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IResponseProvider<Slot408MaasSpinModel> spinResponse,
            ISocialJackpotItemController socialJackpotController,
            IJackpotPaytableIconToIdMappingConfig paytableIconToIdMappingConfig)
        {
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _spinResponse = spinResponse;
            _socialJackpotController = socialJackpotController;
            _paytableIconToIdMappingConfig = paytableIconToIdMappingConfig;
        }

        /// <summary>
        /// An icon with no entry in the mapping, which is keyed by drawable index, completes at
        /// once without queuing or showing anything.
        /// </summary>
        public Task AddJackpotPopupByIconAsync(IconIndex icon, CancellationToken token)
        {
            return !_paytableIconToIdMappingConfig.JackpotIdToIconId.TryGetValue(icon.DrawableIndex, out var jackpotId) 
                ? Task.CompletedTask 
                : AddJackpotPopupAsync(jackpotId, token);
        }

        /// <summary>
        /// The DTO is put in the queue before anything is awaited. For a social jackpot the popup
        /// is shown only after PlayCurrentWinAsync finishes. Both awaits use the same token.
        /// </summary>
        private async Task AddJackpotPopupAsync(int jackpotId, CancellationToken token)
        {
            var jackpotValue = GetJackpotValue(jackpotId);
            var popupData = new JackpotPopupDto(jackpotId, Multiplier, jackpotValue);
            _jackpotPopupDataQueue.Put(popupData);

            var jackpotType = GetNamedJackpotType(jackpotId);
            if (jackpotType == NamedJackpot.SocialJackpot)
            {
                await _socialJackpotController.PlayCurrentWinAsync(jackpotValue, token);
            }
            
            await _jackpotPopupController.ShowPopupAsync(token);
        }

        /// <summary>
        /// A non-social jackpot takes the amount of the spin's first jackpot entry when that
        /// entry's id matches. Every other case, including a non-matching id or a null or empty
        /// jackpot list, falls back to the social jackpot win floored to whole coins, e.g. 1250.75
        /// becomes 1250. When the spin has no social jackpot the value is 0.
        /// </summary>
        private long GetJackpotValue(int jackpotId)
        {
            var jackpotType = GetNamedJackpotType(jackpotId);
            var isRegularJackpot = !_spinResponse.Current.Jackpots.IsNullOrEmpty();
            if (jackpotType != NamedJackpot.SocialJackpot && isRegularJackpot)
            {
                var regularJackpot = _spinResponse.Current.Jackpots[0];
                if (regularJackpot.JackpotId == jackpotId)
                {
                    return (long)regularJackpot.Amount;
                }
            }

            var socialJackpot = _spinResponse.Current.SocialJackpot;
            return socialJackpot is not null ? (long)Math.Floor(socialJackpot.JackpotWin) : 0;
        }

        /// <summary>
        /// First throws if no mapped type has this id. If several types share the id, the first in
        /// enumeration order wins.
        /// </summary>
        private NamedJackpot GetNamedJackpotType(int jackpotId)
        {
            return _typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == jackpotId).Key;
        }
    }
}
