/*
 * Cash icon item whose total price is based on the bet it is given, except while the super free
 * spins condition holds, when it uses the current response's average bet instead.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot307.CashIcons
{
    public class Slot307CashIconItem : CashIconItem
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _superFreeSpinsCondition;
        
        public Slot307CashIconItem(
            IResponseProvider<SpinResponse> responseProvider,
            ICondition superFreeSpinsCondition,
            int iconId,
            IList<AbstractTextRendererNode> texts,
            double price,
            string prefix
        ) : base(iconId, texts, price, prefix)
        {
            _responseProvider = responseProvider;
            _superFreeSpinsCondition = superFreeSpinsCondition;
        }
        
        /// <summary>
        /// Example: with Price 5 and bet 100 the result is normally 500. With the condition
        /// satisfied and an average bet of 80, it is 400 whatever bet is passed.
        /// </summary>
        protected override double GetTotalPrice(double bet) 
        {
            if (_superFreeSpinsCondition.IsSatisfied())
                return _responseProvider.Current.GetAverageBet() * Price;
            return bet * Price; 
        }
    }
}
