/*
 * Base for a popup where the player picks a bet tier, each tied to a jackpot pool, and which
 * closes with the chosen bet amount as its result. UpdateEligibilityData stores the bets, pools
 * and the plain bet, then refreshes icon, bet texts, prize texts and locked items. UpdatePoolsData
 * refreshes only the prize texts. Derived classes call BetChosen from their buttons, and back
 * navigation or Close ends the popup with 0.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Jackpot;
using ZALVETIA.Common.UI.Model.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.Jackpot
{
    public abstract class JackpotEligibilityScreenBase : PopupV3Layout<double>, IEligibilityScreen
    {
        private const string ClosedJackpotText = "CLOSED";
        protected int _machineSubTypeId;
        /// <summary>
        /// Keyed by pool. Only pools that have an entry here get their texts or locks updated, and
        /// this class never adds entries itself.
        /// </summary>
        protected Dictionary<JackpotPoolName, EligibleItem> _eligibleItems = new Dictionary<JackpotPoolName, EligibleItem>();
        /// <summary>
        /// The tooltip currently shown, so that showing a new one hides the previous one first.
        /// </summary>
        private ControlNode _lastTooltipShown;

        private List<EligibleBet> _bets = new List<EligibleBet>();
        private List<JackpotPoolInfo> _jpPools = new List<JackpotPoolInfo>();

        protected JackpotEligibilityScreenBase(ContainerNode node) : base(node)
        {
        }

        protected abstract Task SetIconAsync();

        public void UpdateEligibilityData(
            List<EligibleBet> bets,
            List<JackpotPoolInfo> jpPools,
            int machineSubTypeId,
            double betWithoutJackpot
            )
        {
            _machineSubTypeId = machineSubTypeId;
            _bets = bets;
            _jpPools = jpPools;
            _betWithoutJackpot = betWithoutJackpot;

            InitScreen();
        }

        public void UpdatePoolsData(
          List<JackpotPoolInfo> jpPools
          )
        {
            _jpPools = jpPools;

            SetJackpotPools();
        }

        private double _betWithoutJackpot;

        /// <summary>
        /// Bet texts must be set before unavailable items are locked, and _bets must already hold
        /// the new list, which UpdateEligibilityData ensures.
        /// </summary>
        private void InitScreen()
        {
            SetIconAsync();
            SetBetsValue();
            SetJackpotPools();
            TryToLockUnavailableBets();
        }

        private void TryToLockUnavailableBets()
        {
            // An unavailable bet whose pool has no entry in _eligibleItems makes the dictionary
            // indexer throw.
            foreach (var bet in _bets)
            {
                if (!bet.IsAvailable)
                {
                    var eligibleItem = _eligibleItems[bet.PoolName];
                    if (eligibleItem != null)
                    {
                        eligibleItem.ButtonStateAction();
                        eligibleItem.IsAvailable = false;
                    }
                }
            }
        }

        private void SetBetsValue()
        {
            foreach (JackpotPoolName poolName in System.Enum.GetValues(typeof(JackpotPoolName)))
            {
                if (_eligibleItems.ContainsKey(poolName))
                {
                    _eligibleItems[poolName].ButtonText.TextRenderer.Text = GetBetValue(poolName);
                }
            }
        }

        /// <summary>
        /// The None tier is the bet without jackpot. A pool with no matching bet shows an empty
        /// label.
        /// </summary>
        private string GetBetValue(JackpotPoolName poolName)
        {
            if (poolName == JackpotPoolName.None)
            {
                return _betWithoutJackpot.ToCommaSeparatedString();
            }
            var searchedEl = _bets.FirstOrDefault(item => item.PoolName == poolName);
            if (searchedEl == null)
            {
                return string.Empty;
            }

            return searchedEl.Bet.ToCommaSeparatedString();
        }

        private void SetJackpotPools()
        {
            foreach (JackpotPoolName poolName in System.Enum.GetValues(typeof(JackpotPoolName)))
            {
                if (_eligibleItems.ContainsKey(poolName))
                {
                    // None has no pool, so its prize text is left untouched.
                    if (poolName != JackpotPoolName.None)
                        _eligibleItems[poolName].PoolText.TextRenderer.Text = GetPoolValue(poolName);
                }
            }
        }

        /// <summary>
        /// A pool missing from the list and a pool with Closed status both show "CLOSED". Any other
        /// status shows the prize.
        /// </summary>
        private string GetPoolValue(JackpotPoolName poolName)
        {
            var searchedPool = _jpPools.FirstOrDefault(pool => pool.Name == poolName);
            if (searchedPool != null)
            {
                if (searchedPool.Status != PoolStatus.Closed)
                {
                    return searchedPool.Prize.ToCommaSeparatedString();
                }
            }
            return ClosedJackpotText;
        }

        /// <summary>
        /// With no bet for the pool, which is the case for None, the popup closes with the plain
        /// bet. A known but unavailable bet keeps the popup open and shows that pool's tooltip
        /// instead.
        /// </summary>
        protected void BetChosen(JackpotPoolName poolName)
        {
            var foundItem = _bets.FirstOrDefault(item => item.PoolName == poolName);

            if (foundItem == null)
            {
                Close(_betWithoutJackpot);
            }

            if (foundItem != null)
            {
                if (foundItem.IsAvailable)
                {
                    Close(foundItem.Bet);
                }
                else
                {
                    ShowTooltipInfo(poolName);
                }
            }
        }

        private void ShowTooltipInfo(JackpotPoolName poolName)
        {
            _lastTooltipShown?.StateMachine.SendEvent(new ParamEvent<string>("tooltip_hide"));
            _eligibleItems[poolName].TooltipObject.StateMachine.SendEvent(new ParamEvent<string>("tooltip_show"));
            _lastTooltipShown = _eligibleItems[poolName].TooltipObject;
        }

        /// <summary>
        /// Back navigation closes with 0 instead of any bet value.
        /// </summary>
        public override bool OnNavigateBack()
        {
            Close(0);
            return true;
        }

        public override void Close()
        {
            Close(0);
        }
    }
}
