/*
 * Wraps the watermark engine for this machine. It clears watermarks at the positions of the
 * current response's dynamic icons, and it forwards the active or inactive watermark look to the
 * state provider.
 */
namespace TelmeRia.Slot.Slot.Slot270.Watermark
{
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Slot.SlotCommon;
    using TelmeRia.Shared.Slot.Watermarks;
    using Monosyne;
    using Slots.Common.API.Model.Machine;
    using Slots.Common.Utils;
    using ReelsEngine.Utilites;

    public class Slot270WatermarkController
    {
        private readonly WatermarkEngineController<Slot270WaterItem> _watermarkEngineController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly Slot270WatermarkStateProvider _watermarkStateProvider;
        private readonly IDenominationFeatureStateProvider _featureSateProvider;

        public Slot270WatermarkController(
            WatermarkEngineController<Slot270WaterItem> watermarkEngineController,
            IResponseProvider<SpinResponse> responseProvider,
            IGraphicsSlotParams slotParams,
            Slot270WatermarkStateProvider watermarkStateProvider,
            IDenominationFeatureStateProvider featureSateProvider)
        {
            _watermarkEngineController = watermarkEngineController;
            _responseProvider = responseProvider;
            _slotParams = slotParams;
            _watermarkStateProvider = watermarkStateProvider;
            _featureSateProvider = featureSateProvider;
        }

        public void RemoveWatermarksFromReels()
        {
            // With the denomination feature off, nothing is removed.
            if (_featureSateProvider.IsDenominationFeatureActive() == false)
            {
                return;
            }

            // Each dynamic icon of the current response clears the watermark at its cell; the flat
            // position becomes a reel and line via the reel count.
            _responseProvider.Current.GetDynamicIcons()
                .Select(i => i.position)
                .ForEach(i =>
                {
                    var index = i.GetIndex(this._slotParams.ReelCount);
                    var point = new Point(index.Reel, index.Line);
                    _watermarkEngineController.Engine.RemoveWatermark(point);
                });
        }

        public void SetWatermarkState(bool isFeatureActive)
        {
            // The new state takes effect the next time the state provider hands out a watermark
            // node.
            _watermarkStateProvider.SetWatermarkState(isFeatureActive);
        }
    }
}
