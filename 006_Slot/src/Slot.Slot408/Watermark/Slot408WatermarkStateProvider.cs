/*
 * Holds one UI control of type T, created asynchronously by the control factory from the given
 * scene id. It hands that same control back for every watermark item. InitializeAsync must finish
 * before GetWatermarkState is used, otherwise that method returns null. Dispose releases the
 * control if it is disposable.
 */
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.Slot.Slot270;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot408.Watermark
{
    public class Slot408WatermarkStateProvider<T> :
        IWatermarkStateProvider<Slot270WaterItem>,
        IWatermarkInitializer,
        IDisposable
        where T : UiControl
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly string _sceneId;

        private T _watermarkUi;
        /// <summary>
        /// Defaults to "active" until SetWatermarkState is called.
        /// </summary>
        private string _state = "active";

        public Slot408WatermarkStateProvider(ISlotUiControlFactory controlFactory, string sceneId)
        {
            _controlFactory = controlFactory;
            _sceneId = sceneId;
        }
    
        /// <summary>
        /// The info argument is not consulted; every item gets the same control instance.
        /// </summary>
        public AbstractNode GetWatermarkState(Slot270WaterItem info)
        {
            return _watermarkUi;
        }
        
        public void SetWatermarkState(bool isActive)
        {
            _state = isActive ? "active" : "inactive";
        }

        public async Task InitializeAsync(CancellationToken token)
        {
            _watermarkUi = await _controlFactory.CreateAndInitializeAsync<T>(token, _sceneId);
        }

        /// <summary>
        /// Safe to call before InitializeAsync: a null control is skipped by the conditional call.
        /// </summary>
        public void Dispose()
        {
            (_watermarkUi as IDisposable)?.Dispose();
        }
    }
}
