/*
 * Builds an ExtraWinModel from a direct call to the extra-win API. It reads the last request GUID,
 * queries the API with that GUID and the current slot id, then maps the reply's win type and the
 * same GUID into the model.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Slot;
using Monosyne.Ext;
using Slots.Common.API;

namespace TelmeRia.Shared.Services.ExtraWin
{
    public class ExtraWinFallbackService : IExtraWinFallbackService
    {
        private readonly IExtraWinApi _extraWinApi;
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly ILastRequestGuidProvider _requestGuidProvider;
        
        public ExtraWinFallbackService(
            IExtraWinApi extraWinApi,
            ICurrentSlotIdStorage slotIdStorage,
            ILastRequestGuidProvider requestGuidProvider)
        {
            _extraWinApi = extraWinApi;
            _slotIdStorage = slotIdStorage;
            _requestGuidProvider = requestGuidProvider;
        }

        public async Task<ExtraWinModel> GetExtraWinInfoAsync()
        {
            // The same GUID is used for the query and stored in the result, so the model's
            // RequestGUID always names the request its data came from.
            var requestGuid = _requestGuidProvider.GetLast();
            // ConfigureAwait(false) lets the mapping below continue off the caller's
            // synchronization context.
            var extraWin = await _extraWinApi.GetExtraWinAsync(requestGuid, _slotIdStorage.CurrentSlotId)
                .ConfigureAwait(false);
            
            return new ExtraWinModel
            {
                WinType = extraWin.WinType.ParseValuedEnum<Core.ReelNetAPI.ExtraWinType>(),
                RequestGUID = requestGuid.ToString()
            };
        }
    }
}
