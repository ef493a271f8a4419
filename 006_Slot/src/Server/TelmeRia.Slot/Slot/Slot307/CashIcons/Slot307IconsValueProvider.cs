/*
 * Cash icons controller that builds Slot307CashIconItem instances. It resolves the super free
 * spins condition once at construction and passes that same condition object and response provider
 * into every item it creates. All items therefore switch between bet-based and average-bet-based
 * pricing together.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot307.CashIcons
{
    public class Slot307IconsValueProvider: CashIconsController<Slot307CashIconItem>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _superFreeSpinsCondition;

        public Slot307IconsValueProvider(
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider
        ): base()
        {
            _responseProvider = responseProvider;
            // Looked up by the name IsSuperFreeSpinsMode, the same name the free spins end
            // controller and the update counter worker use.
            _superFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode");
        }

        /// <summary>
        /// The icon model argument is not used; each item gets only the id, texts, price and prefix
        /// besides the shared dependencies.
        /// </summary>
        protected override Slot307CashIconItem CreateItem(
            IIconModel iconModel, 
            int iconId, 
            IList<AbstractTextRendererNode> text, 
            double price, 
            string prefix
        )
        {
            return new Slot307CashIconItem(
                _responseProvider,
                _superFreeSpinsCondition,
                iconId,
                text,
                price,
                prefix
            );
        }
    }
}
