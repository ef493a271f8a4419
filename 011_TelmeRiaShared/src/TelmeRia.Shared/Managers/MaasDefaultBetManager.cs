using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot;
using Slots.Common;

namespace TelmeRia.Shared.Managers
{
    /// <summary>
    /// The bet of a Maas slot: the player's bet of the slot's bets, replaced by the bet of the power play the player
    /// bought while it is active, or by the bet the player bought the bonus at while the bought bonus plays; when
    /// the power play ends the player's last bet comes back.
    /// </summary>
    public class MaasDefaultBetManager : StaticLinesBetManager
    {
        private List<long> _powerPlayBets = new List<long>();
        private long _buyBonusFeatureBetValue;
        private long _lastBetValue;

        public MaasDefaultBetManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator)
            : base(slotIdStorage, gameSession, eventAggregator)
        {
        }

        public bool IsPowerPlayActive { get; set; }

        public bool IsBuyBonusFeatureActive { get; set; }

        public override long FeatureValue
        {
            get
            {
                if (IsBuyBonusFeatureActive)
                    return _buyBonusFeatureBetValue;

                if (IsPowerPlayActive && _powerPlayBets.Count > 0)
                    return _powerPlayBets[0];

                return base.FeatureValue;
            }
        }

        public void SetPowerPlayBets(List<long> bets)
        {
            if (!IsPowerPlayActive)
                _lastBetValue = base.FeatureValue;

            _powerPlayBets = bets?.ToList() ?? new List<long>();
            IsPowerPlayActive = _powerPlayBets.Count > 0;
            UpdateGameFeatures();
        }

        public void UpdatePowerPlayBets(List<long> bets)
        {
            _powerPlayBets = bets?.ToList() ?? new List<long>();
            UpdateGameFeatures();
        }

        public void SetLastBet()
        {
            if (_lastBetValue > 0)
                SetFeatureValue(_lastBetValue);
            else
                UpdateGameFeatures();
        }

        public void SetBuyBonusFeatureBetValue(long value)
        {
            _buyBonusFeatureBetValue = value;
        }
    }
}
