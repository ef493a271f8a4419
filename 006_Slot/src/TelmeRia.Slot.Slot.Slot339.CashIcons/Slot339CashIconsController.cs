/*
 * Creates Slot339 cash icon items for the shared cash icons controller. Each item it creates
 * carries the progress-panel data provider and the spin response provider that its price
 * calculation reads.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot339.CashIcons
{
    public class Slot339CashIconsController : CashIconsController<Slot339CashIconItem>
    {
        private readonly ISlot339ProgressPanelDataProvider _dataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot339CashIconsController(ISlot339ProgressPanelDataProvider dataProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _dataProvider = dataProvider;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Override of the base factory method. Every item gets the same two provider instances, so
        /// all items see the same current progress and response when they are priced.
        /// </summary>
        protected override Slot339CashIconItem CreateItem(
            IIconModel iconModel, 
            int iconId,
            IList<AbstractTextRendererNode> text, 
            double price, 
            string prefix)
        {
            return new Slot339CashIconItem(
                iconId,
                text,
                price,
                prefix,
                _dataProvider,
                _responseProvider);
        }
    }
}
