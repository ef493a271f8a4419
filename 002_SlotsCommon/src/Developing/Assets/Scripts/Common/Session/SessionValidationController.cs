/*
 * Tracks whether the current game session is still usable. It listens on the event aggregator for
 * session-lost, reload-requested and session-restore events, and on the game session for updated
 * session info. Lost and reload events record the current session id as expired, while new session
 * info or a restore clears that state. Invalidation sets the flag, sends SessionNotValidEvent and
 * raises SessionInvalidated only when the CheckSessionExpired feature is enabled; with the feature
 * off, IsSessionValid reads true. Dispose detaches both subscriptions.
 */
using Core.Events;


using Slots.Common.API.RequestConveyor;
using Slots.Common.Events;
using Slots.Common.FeatureChecker;

using System;

namespace Slots.Common.Session
{
    public class SessionValidationController : ISessionValidationController, IListener<SessionLostEvent>,
                                               IListener<ReloadRequestedEvent>, IDisposable, IListener<SessionRestoreEvent>
    {
        private readonly IGameSession _gameSession;
        private readonly IEventAggregator _eventAggregator;
        private readonly Func<IFeaturesChecker> _featuresCheckerFunc;
        private IFeaturesChecker _featuresChecker;

        /// <summary>
        /// The features checker is created on first use rather than in the constructor.
        /// </summary>
        private IFeaturesChecker FeaturesChecker => _featuresChecker ?? (_featuresChecker = _featuresCheckerFunc.Invoke());

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SessionValidationController");

        /// <summary>
        /// Id of the session already marked expired; repeat events for that id are ignored.
        /// </summary>
        private string _expiredSessionId;
        private bool _isSessionValid;

        public bool IsSessionValid
        {
            // Example: with the feature disabled or the checker not yet initialized, this returns
            // true even after an invalidation.
            get => !IsFeatureEnabled || _isSessionValid;
            private set => _isSessionValid = value;
        }

        public event Action SessionInvalidated;

        public event Action SessionValidated;

        public long SessionErrorCode { get; private set; }

        private bool IsFeatureEnabled => FeaturesChecker.IsInitialized && FeaturesChecker.IsEnabled(FeatureType.CheckSessionExpired);

        public SessionValidationController(IGameSession gameSession, IEventAggregator eventAggregator, Func<IFeaturesChecker> featuresCheckerFunc)
        {
            _gameSession = gameSession;
            _eventAggregator = eventAggregator;
            _featuresCheckerFunc = featuresCheckerFunc;

            IsSessionValid = true;
            _gameSession.SessionInfoUpdated += GameSession_SessionInfoUpdated;
            _eventAggregator.AddListener(this);
        }

        private void GameSession_SessionInfoUpdated()
        {
            Log.Info($"Received new session id: {_gameSession.SessionInfo.sessionId}, old one: {_expiredSessionId}");
            MarkSessionAsValid();
        }

        public void Handle(SessionLostEvent message)
        {
            // Ignores duplicates for a session already marked expired; when there is no session
            // info and nothing has expired, both sides are null and the event is also ignored.
            if (_gameSession.SessionInfo?.sessionId == _expiredSessionId)
            {
                return;
            }

            // An event carrying a token for a different session is treated as stale and ignored;
            // an event with a null token applies to the current session.
            if (message.SessionToken != null && message.SessionToken != _gameSession.SessionInfo?.sessionToken)
            {
                return;
            }

            _expiredSessionId = _gameSession.SessionInfo?.sessionId;
            Log.Info($"Received not valid session id: {_expiredSessionId}, from: {message.Source}");
            SessionErrorCode = message.StatusCode;
            MarkSessionAsNotValid();
        }

        public void Handle(ReloadRequestedEvent message)
        {
            // Applies the same duplicate check as a lost session, so each reload request blocks a
            // given session once.
            if (_expiredSessionId == _gameSession.SessionInfo?.sessionId)
            {
                return;
            }

            _expiredSessionId = _gameSession.SessionInfo?.sessionId;
            Log.Info($"Session {_expiredSessionId} blocked because of reload requested");
            MarkSessionAsNotValid();
        }

        private void MarkSessionAsNotValid()
        {
            // With the feature off, the expiry is forgotten, so a later event for the same session
            // is processed again and IsSessionValid stays true.
            if (!IsFeatureEnabled)
            {
                _expiredSessionId = null;
                return;
            }

            IsSessionValid = false;
            _eventAggregator.SendMessage(new SessionNotValidEvent(_expiredSessionId));
            SessionInvalidated?.Invoke();
        }

        private void MarkSessionAsValid()
        {
            // Clears both the expired id and the error code, so the next loss of any session is
            // reported again.
            _expiredSessionId = null;
            SessionErrorCode = 0;
            IsSessionValid = true;
            SessionValidated?.Invoke();
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
            _gameSession.SessionInfoUpdated -= GameSession_SessionInfoUpdated;
        }

        public void Handle(SessionRestoreEvent message)
        {
            Log.Info("Session restored on new user service");
            MarkSessionAsValid();
        }
    }
}
