/*
 * Connects the two-chip feature bet indicator to the bet manager and the game field. Pressing the
 * indicator switches the feature bet to another value, publishes a feature-selected message and
 * rewrites the chip icon lists on the field. The indicator stays disabled during auto spins,
 * re-spins, free spins and the re-spin end animation. It can be enabled again once that
 * animation's completion message arrives. Bet changes refresh the indicator's labels and chip
 * states.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot269.Chips;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot269.Events;
using TelmeRia.Slot.Components.FeatureBet;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot269.FeatureBet
{
    class Slot269FeatureBetComponent : FeatureBetComponent<Slot269FeatureBetIndicator>,
        IListener<ReSpinEndAnimationCompleted>,
        IListener<BetChanged>,
        IListener<Start>
    {
        private readonly IEventPublisher _publisher;
        private readonly ISlot269ChipsConfig _config;
        private readonly IGameFieldModifier _modifier;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IChipsValuesProvider _valuesProvider;
        /// <summary>
        /// The auto-spin Start message sets _isOnAutoSpins and End clears it. The re-spin End
        /// message sets _isOnReSpinEndAnimation and ReSpinEndAnimationCompleted clears it.
        /// </summary>
        private bool _isOnAutoSpins;
        private bool _isOnReSpinEndAnimation;

        private ICondition _freeSpinsCondition;

        public Slot269FeatureBetComponent(IConditionProvider conditionProvider, ISlotSceneProvider sceneProvider, IGameFieldModifier modifier, IChipsValuesProvider valuesProvider, IEventPublisher publisher, ISlot269ChipsConfig config)
            : base(conditionProvider)
        {
            _valuesProvider = valuesProvider;
            _sceneProvider = sceneProvider;
            _publisher = publisher;
            _modifier = modifier;
            _config = config;
        }

        protected override Slot269FeatureBetIndicator CreateFeatureBetIndicator()
        {
            return new Slot269FeatureBetIndicator(_sceneProvider, _conditionProvider, _valuesProvider);
        }

        public override void Initialize()
        {
            base.Initialize();

            // Cached here and read by EnableIndicator and the animation-completed handler, so
            // Initialize must run before either of them.
            _freeSpinsCondition = _conditionProvider.GetCondition<ICondition>("IsOnFreeSpins");

            // Random icons are placed only when the game is not in re-spins; otherwise the field
            // is left as it is.
            if (!_conditionProvider.GetCondition<ICondition>("IsReSpins").IsSatisfied())
            {
                _modifier.SetRandomIcons();
            }
        }

        protected override void OnIndicatorPressed()
        {
            UpdateFeatureBet();
        }

        void UpdateFeatureBet()
        {
            // Picks the first value whose id differs from the current one. With two values this
            // toggles between them; with only one value, First throws.
            BetManager.FeatureBetId = BetManager.FeatureBetValues.First(x => x.BetId != BetManager.FeatureBetId).BetId;

            _publisher.SendMessageAsync<Slot221Events.BetFeatureSelected>();
            // Checked after the id change, so the condition reflects the newly chosen bet. The
            // default branch passes the green lists with the green count and JackpotChipOffset.
            // The other branch passes the red lists with negated amounts, so three red ids give
            // -3. Both branches then clear both colour groups, starting with the side just
            // processed.
            if (_conditionProvider.GetCondition<ICondition>("IsDefaultFeatureBet").IsSatisfied())
            {
                _modifier.SubstituteList(_config.GreenChipsIds, _config.GreenChipsIds.Count);
                _modifier.SubstituteList(_config.GreenJackpotsIds, _config.JackpotChipOffset);
                _modifier.ClearChips(_config.GreenChipsIds.Union(_config.GreenJackpotsIds).ToList());
                _modifier.ClearChips(_config.RedChipsIds.Union(_config.RedJackpotsIds).ToList());

            }
            else
            {
                _modifier.SubstituteList(_config.RedChipsIds, -_config.RedChipsIds.Count);
                _modifier.SubstituteList(_config.RedJackpotsIds, -_config.JackpotChipOffset);
                _modifier.ClearChips(_config.RedChipsIds.Union(_config.RedJackpotsIds).ToList());
                _modifier.ClearChips(_config.GreenChipsIds.Union(_config.GreenJackpotsIds).ToList());
            }
        }

        protected override void EnableIndicator()
        {
            var isOnRespins = _conditionProvider.GetCondition<ICondition>("IsOnReSpins").IsSatisfied();
            // Every blocking flag must be clear. The re-spin condition is read fresh here, while
            // free spins use the cached condition.
            if (!_isOnAutoSpins && !isOnRespins && !_freeSpinsCondition.IsSatisfied() && !_isOnReSpinEndAnimation)
            {
                base.EnableIndicator();
            }
        }

        public void Handle(BetChanged message)
        {
            // UpdateView ignores the total value it is passed; it refreshes the labels and reposts
            // chip states only when the bet id changed.
            FeatureBetIndicator.UpdateView(BetManager.FeatureBetId, ((GameFeatureManager)BetManager).TotalFeatureValue);
        }

        public void Handle(Start message)
        {
            _isOnAutoSpins = true;
            DisableIndicator();
        }

        public override void Handle(End message)
        {
            _isOnAutoSpins = false;
            // The auto-spin flag is cleared before the base handler runs, because EnableIndicator
            // checks it.
            base.Handle(message);
        }

        public override void Handle(TelmeRia.Slot.Events.RespinEvents.End message)
        {
            // Does not call the base handler; it only marks the animation, which keeps the
            // indicator blocked until ReSpinEndAnimationCompleted arrives.
            _isOnReSpinEndAnimation = true;
        }

        public void Handle(ReSpinEndAnimationCompleted message)
        {
            _isOnReSpinEndAnimation = false;
            // Auto spins and free spins still block here, and EnableIndicator rechecks them along
            // with re-spins.
            if (!_isOnAutoSpins && !_freeSpinsCondition.IsSatisfied())
            {
                EnableIndicator();
            }
        }
    }
}
