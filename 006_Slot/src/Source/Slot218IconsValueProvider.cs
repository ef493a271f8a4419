/*
 * Computes a prize value for each icon by multiplying its paytable entry by the current bet, and
 * publishes the result through IconValues. Prices are recalculated when the game enters the init
 * state and whenever a BetChanged message arrives. Each assignment raises OnValuesChanged, so
 * subscribers can redraw.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Slot.Slot218.DataProvider;
using Slots.Common;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot218.IconsPriceProvider
{
    /// <summary>
    /// Реализация сервиса возвращающая цены для иконок.
    /// </summary>
    public class Slot218IconsValueProvider : ListenerSlotComponent, IIconsValueProvider, IListener<BetChanged>
    {
        private IReadOnlyDictionary<int, long> _iconValues;

        public event Action OnValuesChanged;

        private readonly ISlot218ResponseProvider _responseProvider;

        public IReadOnlyDictionary<int, long> IconValues
        {
            get => _iconValues;
            // Every assignment fires OnValuesChanged, even when the new dictionary holds the same
            // values as the old one.
            set
            {
                _iconValues = value;
                OnValuesChanged?.Invoke();
            }
        }

        public Slot218IconsValueProvider(ISlot218ResponseProvider responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += InitGameOnParamedEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= InitGameOnParamedEntered;
            }

            base.Unsubscribe();
        }

        public void Handle(BetChanged message)
        {
            // Reads the paytable from the current response provider state, so the prices follow
            // both the bet and the latest response.
            IconValues = CalculateIconPrices(_responseProvider.EggsPaytable, GetBet());
        }

        protected virtual Dictionary<int, long> CalculateIconPrices(IReadOnlyDictionary<int, int> iconsPaytable, double bet)
        {
            var result = new Dictionary<int, long>();

            foreach (int winId in iconsPaytable.Keys)
            {
                // The cast to long truncates the product. For example, an entry of 5 at a bet of
                // 0.5 gives 2.5, which is stored as 2.
                double egg = iconsPaytable[winId] * bet;
                result.Add(winId, (long)egg);
            }

            return result;
        }

        protected virtual double GetBet()
        {
            // The bet is the bet manager's FeatureValue. An override of GetBet changes every
            // computed price.
            return MachineEnvironment.BetManager.FeatureValue;
        }

        private void InitGameOnParamedEntered(SpinResponse current, SpinResponse previous)
        {
            IconValues = CalculateIconPrices(_responseProvider.EggsPaytable, GetBet());
        }
    }
}
