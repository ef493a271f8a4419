using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Model.Bonus;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.UserInfo;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.Model;
using Slots.Common.DeviceInfo;
using Slots.Common.Entities.Lobby.UserInfo;
using Slots.Common.Machines.LastBet;
using Slots.Common.Managers;

namespace Slots.Common
{
    /// <summary>
    /// The user's session in the lobby: the balance (with its lock, so that one worker at a time changes it),
    /// the level and experience, the session the authentication gave, the client type that the authentication
    /// state stands for on this device.
    /// </summary>
    public class GameSession : IGameSession, IListener<UserStatusMessage>
    {
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly SemaphoreSlim _coinsLock = new SemaphoreSlim(1, 1);
        private readonly ServerBalanceVerificationInfo _serverBalance = new ServerBalanceVerificationInfo();
        private ApiSessionInfo _sessionInfo;
        private long _currentCoins;
        private int _currentLevel;

        public GameSession(ILantavexDeviceInfo deviceInfo, IExperienceController experienceController)
        {
            _deviceInfo = deviceInfo;
            ExperienceController = experienceController;
            AuthenticationState = AuthenticationState.NotAuthenticated;
            UserStatusEventModel.Aggregator.AddListener(this);
        }

        // The machine service's spin answers tell the server's balance (SpinGameResponse.userStatus), as 83's re-spins do.
        public void Handle(UserStatusMessage message) => _serverBalance.Update(message._balanceInCoins);

        public event Action<int> LevelChanged;

        public event Action SessionInfoUpdated;

        public event Action<long> CoinsChanged;

        public async Task<IDisposable> LockCoinsAsync()
        {
            await _coinsLock.WaitAsync().ConfigureAwait(false);
            return new CoinsLock(_coinsLock);
        }

        public void AddToCoins(long value)
        {
            if (value == 0)
                return;

            Interlocked.Add(ref _currentCoins, value);
            CoinsChanged?.Invoke(CurrentCoins);
        }

        // The slot's coins never rise above the balance that the server last told (ServerBalance), where it told one: the
        // machines add a win that a Win pays too (408's and 367's free spins' end workers, besides the Wins of the free
        // spins or of their total), or the balance itself to bring the coins to it (369's free spins, 390's FixCurrentCoinsAsync).
        public void AddToCoinsFromSlot(long value)
        {
            var over = CurrentCoins + value - _serverBalance.Balance;
            AddToCoins(value > 0 && _serverBalance.Balance > 0 && over > 0 ? value - over : value);
        }

        public ServerBalanceVerificationInfo ServerBalance => _serverBalance;

        public AuthenticationState AuthenticationState { get; set; }

        public string CheatValue { get; set; }

        public ClientType ClientType
        {
            get
            {
                switch (AuthenticationState)
                {
                    case AuthenticationState.SocialNetwork:
                        return _deviceInfo.SocialNetworkClientType;
                    case AuthenticationState.OneConnect:
                        return _deviceInfo.OneConnectClientType;
                    case AuthenticationState.Apple:
                        return _deviceInfo.AppleSignInClientType;
                    case AuthenticationState.Google:
                        return _deviceInfo.GoogleSignInClientType;
                    default:
                        return _deviceInfo.StandaloneClientType;
                }
            }
        }

        public int CountMaxBetInfoDisplayed { get; set; }

        public long CurrentCoins => Interlocked.Read(ref _currentCoins);

        public int CurrentLevel
        {
            get => _currentLevel;
            set
            {
                if (_currentLevel == value)
                    return;

                _currentLevel = value;
                LevelChanged?.Invoke(value);
            }
        }

        public DateTime XpMultiplierEndTime { get; set; }

        public bool DoubleXpFree { get; set; }

        /// <summary>The session that the authentication gave; setting it tells the listeners.</summary>
        public ApiSessionInfo SessionInfo
        {
            get => _sessionInfo;
            set
            {
                _sessionInfo = value;
                SessionInfoUpdated?.Invoke();
            }
        }

        public BaseSuperBonusInfo SuperBonusInfo { get; set; }

        public void UpdateData(UserLevel userLevel, UserStatus userStatus)
        {
            if (userStatus != null)
            {
                Interlocked.Exchange(ref _currentCoins, (long)userStatus.balanceInCoins);
                CoinsChanged?.Invoke(CurrentCoins);
            }

            UpdateLevelData(userLevel, userStatus?.experience ?? ExperienceController.CurrentExperience);
            UserStatus = userStatus;
        }

        public void UpdateLevelData(UserLevel userLevel, double experience)
        {
            if (userLevel != null)
            {
                UserLevel = userLevel;
                CurrentLevel = userLevel.level;
            }

            ExperienceController.SetCurrent(experience);
        }

        public IReadOnlyCollection<Bonus> UserBonusInfo { get; set; }

        public ICurrentUserInfo UserInfo { get; set; }

        public UserLevel UserLevel { get; private set; }

        public UserStatus UserStatus { get; private set; }

        public int XpMultiplierValue { get; set; } = 1;

        public IExperienceController ExperienceController { get; }

        public string UserProfileName { get; set; }

        public ILastBetManager LastBetManager { get; set; } = new LastBetManager();

        private sealed class CoinsLock : IDisposable
        {
            private SemaphoreSlim _semaphore;

            public CoinsLock(SemaphoreSlim semaphore)
            {
                _semaphore = semaphore;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref _semaphore, null)?.Release();
            }
        }
    }
}
