/*
 * Listens for level changes and first social logins and reports them to campaign metrics. The
 * metrics instance is created through the factory on first use and reused afterwards. Dispose
 * removes both event handlers.
 */
using System;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;

namespace Slots.Common.Analytics.Firebase
{
    public class LantavexCampaignMetricsLogger : IDisposable
    {
        private readonly Func<ILantavexCampaignMetrics> _campaignMetricsFunc;
        private readonly AuthenticationUserContext _authenticationContext;

        private ILantavexCampaignMetrics _campaignMetrics;
        /// <summary>
        /// The factory is invoked lazily, the first time an event needs reporting, and its result
        /// is cached in _campaignMetrics.
        /// </summary>
        private ILantavexCampaignMetrics CampaignMetrics
        {
            get
            {
                if (_campaignMetrics == null)
                {
                    _campaignMetrics = _campaignMetricsFunc.Invoke();
                }

                return _campaignMetrics;
            }
        }

        private long _userId;

        private readonly IGameSession _gameSession;
        
        public LantavexCampaignMetricsLogger(
            Func<ILantavexCampaignMetrics> campaignMetricsFunc,
            AuthenticationUserContext authenticationContext,
            IGameSession gameSession)
        {
            _campaignMetricsFunc = campaignMetricsFunc;
            _authenticationContext = authenticationContext;
            _gameSession = gameSession;

            _gameSession.LevelChanged += OnLevelChanged;
            _authenticationContext.FirstLoginToSocialEvent += FirstLoginToSocialEvent;
        }

        /// <summary>
        /// Only a null exception argument triggers the report. The object cast forces a reference
        /// comparison, bypassing any overloaded == operator.
        /// </summary>
        private void FirstLoginToSocialEvent(SocialNetworkException e)
        {
            if ((object)e == null)
            {
                CampaignMetrics.FacebookConnect();
            }
        }

        private void OnLevelChanged(int level)
        {
            // A level-up is reported only when the user id matches the one seen at the previous
            // change. Example: _userId starts at 0, so for user 42 the first change just stores
            // 42, and later changes for 42 are reported. After a user switch, the first change is
            // skipped again.
            if (_userId == _gameSession.SessionInfo.userDbId)
            {
                CampaignMetrics.LogLevelUp(level);
            }

            _userId = _gameSession.SessionInfo.userDbId;
        }

        public void Dispose()
        {
            _gameSession.LevelChanged -= OnLevelChanged;
            _authenticationContext.FirstLoginToSocialEvent -= FirstLoginToSocialEvent;
        }
    }
}
