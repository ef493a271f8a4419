/*
 * Fetches social jackpot data through the injected API and always wraps the outcome in a
 * SocialJackpotModel, so callers get a model back even when the request fails.
 */
using System.Threading.Tasks;
using Core;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.SocialJackpot.Model;
using Slots.Common.API.Model.SocialJackpot.Response;

namespace Slots.Common.Machines.SocialJackpot.Service
{
    public class SocialJackpotApiService : ISocialJackpotApiService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SocialJackpotApiService));

        private readonly ISocialJackpotApi _socialJackpotApi;


        public SocialJackpotApiService(ISocialJackpotApi socialJackpotApi)
        {
            _socialJackpotApi = socialJackpotApi;
        }

        public async Task<SocialJackpotModel> GetJackpotsAsync()
        {
            SocialJackpotResponse response = null;

            try
            {
                response = await _socialJackpotApi.GetJackpotsAsync();
            }
            catch (AppException e)
            {
                Log.Error($"{nameof(GetJackpotsAsync)}() failed", e);
            }

            return new SocialJackpotModel(response);
        }
    }
}
