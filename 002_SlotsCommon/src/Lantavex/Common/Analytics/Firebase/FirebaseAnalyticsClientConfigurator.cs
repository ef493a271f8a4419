/*
 * Prepares the injected Firebase analytics client for the current session. Configure sets the user
 * id to the session's user database id, turns collection on and returns the same client instance.
 */
using Playtika.Firebase.Analytics;

namespace Slots.Common.Analytics.Firebase
{
    public class FirebaseAnalyticsClientConfigurator
    {
        private readonly IGameSession _gameSession;
        private readonly IFirebaseAnalyticsClient _firebaseAnalyticsClient;

        public FirebaseAnalyticsClientConfigurator(IGameSession gameSession, IFirebaseAnalyticsClient firebaseAnalyticsClient)
        {
            _gameSession = gameSession;
            _firebaseAnalyticsClient = firebaseAnalyticsClient;
        }

        public IFirebaseAnalyticsClient Configure()
        {
            // SessionInfo is read when Configure runs, so the user id reflects whichever user the
            // session holds at that moment.
            _firebaseAnalyticsClient.SetUserId(_gameSession.SessionInfo.userDbId.ToString());
            _firebaseAnalyticsClient.SetAnalyticsCollectionEnabled(isEnabled: true);
            return _firebaseAnalyticsClient;
        }
    }
}
