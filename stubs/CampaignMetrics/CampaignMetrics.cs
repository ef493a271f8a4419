// Stand-in for the maker's CampaignMetrics library: the game's campaign events (a level up, a Facebook connect)
// sent with the user, session and client version that the game's IGameInfoProvider gives, as JSON to the
// campaign-metrics collector that the setting LANTAVEX_CAMPAIGN_METRICS_URL names (by default the servers'
// address LANTAVEX_SERVER_URL on this machine, path campaign-metrics/events).
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace CampaignMetrics
{
    public interface IGameInfoProvider
    {
        string GetUserId();
        string GetSessionId();
        string GetGameClientVersion();
        Task<DateTime> GetCurrentTimeAsync();
    }

    public interface ICampaignMetrics
    {
        Task LogLevelUpAsync(Models.LevelUp levelUp);
        Task LogFacebookConnectAsync();
    }

    public class CampaignMetricsClient : ICampaignMetrics
    {
        public const string UrlSetting = "LANTAVEX_CAMPAIGN_METRICS_URL";

        private static readonly HttpClient Http = new HttpClient();
        private readonly IGameInfoProvider _gameInfoProvider;
        private readonly string _url;

        public CampaignMetricsClient(IGameInfoProvider gameInfoProvider)
            : this(gameInfoProvider, Environment.GetEnvironmentVariable(UrlSetting) ?? Servers.StandInServer.SettingUrl.TrimEnd('/') + "/campaign-metrics/events")
        {
        }

        public CampaignMetricsClient(IGameInfoProvider gameInfoProvider, string url)
        {
            _gameInfoProvider = gameInfoProvider;
            _url = url;
        }

        public Task LogLevelUpAsync(Models.LevelUp levelUp) => SendAsync("level_up", new JObject { ["level"] = levelUp.Level });

        public Task LogFacebookConnectAsync() => SendAsync("facebook_connect", new JObject());

        private async Task SendAsync(string name, JObject parameters)
        {
            var body = new JObject
            {
                ["event"] = name,
                ["userId"] = _gameInfoProvider.GetUserId(),
                ["sessionId"] = _gameInfoProvider.GetSessionId(),
                ["clientVersion"] = _gameInfoProvider.GetGameClientVersion(),
                ["time"] = (await _gameInfoProvider.GetCurrentTimeAsync().ConfigureAwait(false)).ToString("o"),
                ["parameters"] = parameters
            };

            using (var content = new StringContent(body.ToString(), Encoding.UTF8, "application/json"))
            using (var response = await Http.PostAsync(_url, content).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
            }
        }
    }
}

namespace CampaignMetrics.Models
{
    public class LevelUp
    {
        public int Level { get; set; }
    }
}
