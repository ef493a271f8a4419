/*
 * Supplies the UI node for a watermark. One sticky-watermark control is created asynchronously in
 * InitializeAsync and disposed in Dispose. On each request it is configured with the current state
 * string and the item's value.
 */
namespace TelmeRia.Slot.Slot.Slot270.Watermark
{
    using System;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Slot.Watermarks;
    using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Scene;
    using Monosyne.Scene.V3;
    using Slots.Common.Machines.Resources;
    using Slots.Common.Screen;
    using System.Threading;

    public class Slot270WatermarkStateProvider : IWatermarkStateProvider<Slot270WaterItem>,
        IWatermarkInitializer, IDisposable
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private Slot270StickyWatermarkUiControl _watermarkUi;
        /// <summary>
        /// Starts as "active" until SetWatermarkState is called.
        /// </summary>
        private string _state = "active";

        public Slot270WatermarkStateProvider(ISlotUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }

        public AbstractNode GetWatermarkState(Slot270WaterItem info)
        {
            // The same control is returned for every item, so a node obtained earlier shows
            // whatever state and value the latest call set. InitializeAsync must have completed
            // first, or the control is null.
            var watermark = this._watermarkUi;
            watermark.SetState(this._state);
            watermark.SetValue(info.Value);
            return watermark;
        }

        public void SetWatermarkState(bool isActive)
        {
            _state = isActive ? "active" : "inactive";
        }

        public async Task InitializeAsync(CancellationToken token)
        {
            this._watermarkUi = await _controlFactory.CreateAndInitializeAsync<Slot270StickyWatermarkUiControl>(token);
        }

        public void Dispose()
        {
            _watermarkUi?.Dispose();
        }
    }
}
