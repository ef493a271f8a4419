// Stand-in for the Com.Cie OneReward SDK binding (the TotalReward loyalty widget): it fetches the
// player's reward status from the reward server at the URL it is given (a setting of the game) and
// tells listeners through events; its popup opens and closes at once.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Com.Cie.Events;
using Newtonsoft.Json.Linq;

namespace Com.Cie.Events
{
    public class Event
    {
        public Event(string type, object data = null)
        {
            Type = type;
            Data = data;
        }

        public string Type { get; }
        public object Data { get; }
    }

    public interface IEventCallback
    {
        void Pass(Event e);
    }
}

namespace Com.Cie.One.Reward
{
    public class OneRewardStatus
    {
        public int StatusId { get; set; }
        public long StatusPoints { get; set; }
        public string TrAccountId { get; set; }
        public bool TrEnabled { get; set; }
    }

    public class OneRewardAppRewards
    {
        public long LevelUpStatusPoints { get; set; }
    }

    public class OneRewardResponseData
    {
        public OneRewardStatus Status { get; set; }
        public OneRewardAppRewards AppRewards { get; set; }
    }

    public class ExchangeRate
    {
        public float StatusPointsPerUnit { get; set; }
        public float RewardCreditsPerUnit { get; set; }

        public int GetStatusPointsForAmount(float amount) => (int)Math.Floor(amount * StatusPointsPerUnit);
        public int GetRewardCreditsForAmount(float amount) => (int)Math.Floor(amount * RewardCreditsPerUnit);
    }

    public class OneReward
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private string _url;
        private string _query;

        public OneRewardResponseData OneRewardResponseData { get; private set; }
        public ExchangeRate ExchangeRate { get; private set; } = new ExchangeRate();

        public virtual void DispatchEvent(Event p0)
        {
        }

        public void Init(string trUrl, string appKey, string userId, string sessionId, string currency, string platformId, string language)
        {
            _url = trUrl?.TrimEnd('/');
            _query = $"appKey={Uri.EscapeDataString(appKey ?? "")}&userId={Uri.EscapeDataString(userId ?? "")}&sessionId={Uri.EscapeDataString(sessionId ?? "")}" +
                     $"&currency={currency}&platformId={Uri.EscapeDataString(platformId ?? "")}&lang={language}";
            RetrieveOneRewardData();
        }

        // GET {url}/status: {"status":{StatusId,StatusPoints,TrAccountId,TrEnabled},"appRewards":{...},"exchangeRate":{...}}
        public async void RetrieveOneRewardData()
        {
            if (string.IsNullOrEmpty(_url))
            {
                DispatchEvent(new Event("OneRewardEvent.error", "Not initialized"));
                return;
            }

            try
            {
                var json = JObject.Parse(await Client.GetStringAsync($"{_url}/status?{_query}").ConfigureAwait(false));
                var previous = OneRewardResponseData?.Status?.StatusId;
                OneRewardResponseData = new OneRewardResponseData
                {
                    Status = json["status"]?.ToObject<OneRewardStatus>(),
                    AppRewards = json["appRewards"]?.ToObject<OneRewardAppRewards>() ?? new OneRewardAppRewards()
                };
                ExchangeRate = json["exchangeRate"]?.ToObject<ExchangeRate>() ?? ExchangeRate;
                DispatchEvent(new Event("OneRewardEvent.received"));
                if (previous.HasValue && previous != OneRewardResponseData.Status?.StatusId)
                {
                    DispatchEvent(new Event("OneRewardEvent.statusChange"));
                }
            }
            catch (Exception e)
            {
                DispatchEvent(new Event("OneRewardEvent.error", e.Message));
            }
        }

        public void OpenPopup(object activity, string deepLink)
        {
            DispatchEvent(new Event("OneRewardPopupEvent.dataReceived", "OneRewardPopupEvent.open"));
            DispatchEvent(new Event("OneRewardPopupEvent.dataReceived", "OneRewardPopupEvent.close"));
        }
    }
}

namespace Com.Cie.Events
{
    // The SDK's Android widget: the OneReward client whose events go to the OnEvent listeners.
    public class AndroidOneRewardWidget : Com.Cie.One.Reward.OneReward
    {
        public event Action<Event> OnEvent;

        public override void DispatchEvent(Event p0) => OnEvent?.Invoke(p0);
    }
}
