/*
 * Builds the shared watermark engine but registers the Slot408 remove system. That system strips
 * watermark components from entities by reel and line position.
 */
using TelmeRia.Shared.Slot.Watermarks;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using ReelsEngine.EntityTools;

namespace TelmeRia.Slot.Slot.Slot408.Watermark
{
    public class Slot408WatermarkEngine<T> : WatermarkEngine<T> where T : class
    {
        public Slot408WatermarkEngine(Engine engine, IWatermarkNode<T> watermarkNode, EntityComponentCollection components,
            IWatermarkDataProvider<T> dataProvider) : base(engine, watermarkNode, components, dataProvider)
        {
            // Component is read here, after the base constructor has run, so the new system is
            // tied to the engine's watermark component.
            _removeSystem = new Slot408WatermarkRemoveSystem<T>(engine, Component, components);
            // Registers the system with the engine using the order value -25.
            base.InitializeSystem(_removeSystem, -25);
        }
    }
}
