/*
 * Scales bet values by a selected feature bet multiplier on top of the static-lines bet manager.
 * Subclasses supply the current multiplier item. PostConstruction loads the multiplier list from
 * the start response and lets the subclass pick the current item before base setup runs.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Components.FeatureBet
{
    internal abstract class FeatureBetFeatureManager : StaticLinesBetManager
   {
        protected int _featureBetId;

        protected abstract FeatureBetMultiplierItem CurrentFeatureBet { get; }
        protected abstract void InitializeCurrentFeatureBet();

        public int FeatureBetId
        {
            get => _featureBetId;
            set
            {
                // Notifies only on a real change. It first sends the general BetChanged with the
                // new totals, then FeatureBetEvents.BetChanged, which FeatureBetComponent uses to
                // redraw its indicator.
                if (value != _featureBetId)
                {
                    _featureBetId = value;
                    _eventAggregator.SendMessage(new BetChanged(FeatureValue, TotalFeatureValue, BetUpdateSource.Other));
                    _eventAggregator.SendMessage(new FeatureBetEvents.BetChanged());
                }
            }
        }
        
        /// <summary>
        /// BetValue is truncated to int, so a fractional multiplier loses its fraction here and in
        /// every total below.
        /// </summary>
        public int FeatureBetValue => (int)CurrentFeatureBet.BetValue;
        public IList<FeatureBetMultiplierItem> FeatureBetValues { get; set; }
        
        /// <summary>
        /// Example: FeatureValue 50 with a feature bet value of 2 gives a total of 100.
        /// </summary>
        public override long TotalFeatureValue => FeatureValue * FeatureBetValue;

        public override long MinFeatureValue => MinFeature * FeatureBetValue * Multiplier;

        /// <summary>
        /// The base bet at the maximum index is scaled by the current multiplier, so the maximum
        /// changes when FeatureBetId changes.
        /// </summary>
        public override long MaxFeatureValue => AvailableBets[GetMaxFeatureIndex()].Value * FeatureBetValue;

        public override long MinMaxBet
        {
            get
            {
                // For a static max bet, the smallest multiplier in FeatureBetValues is used, and
                // First throws if the list is empty. The dynamic path ignores multipliers and uses
                // BetsInfoModel.MinMaxBet times MaxLinesCount.
                if (!BetsInfoModel.IsDynamicMaxBet)
                {
                    return AvailableBets[GetMaxFeatureIndex()].Value *
                           (int)FeatureBetValues.OrderBy(i => i.BetValue).First().BetValue;
                }

                return BetsInfoModel.MinMaxBet * MaxLinesCount;
            }
        }

        public int GetBetMultiplierId()
        {
            return CurrentFeatureBet.BetId;
        }

        protected FeatureBetFeatureManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator) : base(slotIdStorage, gameSession, eventAggregator)
        {
        }

        public override void PostConstruction(StartGameResponse startConfig)
        {
            // The list must be set before InitializeCurrentFeatureBet, which picks from it, and
            // both before the base setup.
            FeatureBetValues = startConfig.SpinResponse.GetFeatureBetFeature();
            InitializeCurrentFeatureBet();
            base.PostConstruction(startConfig);
        }
    }
}
