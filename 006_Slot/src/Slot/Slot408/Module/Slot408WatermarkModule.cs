/*
 * Registers two watermark pipelines, bottom and top, that differ only in their names and frame
 * ids. Each pipeline chains a state provider, a render node factory, an engine controller and a
 * watermark component through named registrations, so every part resolves the partner carrying its
 * own name. A single data provider, shared per lifetime scope, feeds both engine controllers and
 * supplies initialize state to both components.
 */
using Autofac;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot275.Watermark;
using TelmeRia.Slot.Slot.Slot408.Providers;
using TelmeRia.Slot.Slot.Slot408.Watermark;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using TelmeRia.Slot.Scene;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot408.Module
{
    public class Slot408WatermarkModule : Autofac.Module
    {
        /// <summary>
        /// These names key the named registrations. The top and bottom sets must stay distinct, or
        /// the second pipeline's registration for a shared name replaces the first for that name.
        /// </summary>
        private const string WaterMarkStateProviderBottomId = "WaterMarkStateProviderBottomId";
        private const string WatermarkInitializerBottomId = "WatermarkInitializerBottomId";
        private const string RenderNodeFactoryBottomId = "RenderNodeFactoryBottomId";
        private const string EngineControllerBottomId = "EngineControllerBottomId";
        private const string BottomComponent = "BottomComponent";
        private const string WaterMarkStateProviderTopId = "WaterMarkStateProviderTopId";

        private const string WatermarkInitializerTopId = "WatermarkInitializerTopId";
        private const string RenderNodeFactoryTopId = "RenderNodeFactoryTopId";
        private const string EngineControllerTopId = "EngineControllerTopId";
        private const string TopComponent = "TopComponent";
        
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            // Shared by both pipelines within a lifetime scope.
            builder.RegisterType<Slot275WatermarkDataProvider>()
                .As<IWatermarkDataProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializeStateProvider>()
                .InstancePerLifetimeScope();
            
            RegisterWatermark<Slot408StickyWatermarkUiControl>(builder, 
                WaterMarkStateProviderBottomId,
                WatermarkInitializerBottomId,
                RenderNodeFactoryBottomId,
                "frame_holder_bottom",
                EngineControllerBottomId, 
                BottomComponent,
                "frame_bottom");
            
            RegisterWatermark<Slot408StickyWatermarkUiControl>(builder, 
                WaterMarkStateProviderTopId,
                WatermarkInitializerTopId,
                RenderNodeFactoryTopId,
                "frame_holder_top",
                EngineControllerTopId,
                TopComponent,
                "frame_top");
        }
        
        private void RegisterWatermark<T>(ContainerBuilder builder,
            string waterMarkStateProviderName,
            string watermarkInitializerName,
            string renderNodeFactoryName,
            string frameHolderName,
            string engineControllerName,
            string componentId,
            string frameId)
            where T : UiControl
        {
            // One single-instance registration exposes the state provider both as state provider
            // and as initializer, so the bottom component's initializer is the same object the
            // bottom render node factory reads. Its unnamed services are registered twice, once
            // per pipeline, and an unnamed resolve returns the top one because it is registered
            // last.
            builder.Register(c => new Slot408WatermarkStateProvider<T>(
                    c.Resolve<ISlotUiControlFactory>(),
                    frameId))
                .As<IWatermarkStateProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializer>()
                .Named<IWatermarkStateProvider<Slot270WaterItem>>(waterMarkStateProviderName)
                .Named<IWatermarkInitializer>(watermarkInitializerName)
                .SingleInstance();

            // With no lifetime given, a new factory is built on each resolve.
            builder.Register(c => new WatermarkRenderNodeFactory<Slot270WaterItem>(
                    c.ResolveNamed<IWatermarkStateProvider<Slot270WaterItem>>(waterMarkStateProviderName),
                    c.Resolve<Game>()))
                .As<IWatermarkRenderNodeFactory<Slot270WaterItem>>()
                .Named<IWatermarkRenderNodeFactory<Slot270WaterItem>>(renderNodeFactoryName);

            // One per lifetime scope. It receives the pipeline's frame holder name, e.g.
            // frame_holder_bottom for the bottom pipeline, along with the shared data provider.
            builder.Register(c => new Slot408WatermarkEngineController<Slot270WaterItem>(
                    frameHolderName,
                    c.Resolve<ISlotSceneProvider>(),
                    c.ResolveNamed<IWatermarkRenderNodeFactory<Slot270WaterItem>>(renderNodeFactoryName),
                    c.Resolve<IWatermarkDataProvider<Slot270WaterItem>>(),
                    c.Resolve<ISlot408EngineProvider>()))
                .As<ISlot408WatermarkEngineController<Slot270WaterItem>>()
                .As<IWatermarkEngineController>()
                .Named<IWatermarkEngineController>(engineControllerName)
                .InstancePerLifetimeScope();

            // Available only by its name, e.g. BottomComponent, which pairs the bottom engine
            // controller with the bottom state provider acting as initializer.
            builder.Register(c => new WatermarkComponent(
                c.ResolveNamed<IWatermarkEngineController>(engineControllerName),
                c.ResolveNamed<IWatermarkInitializer>(watermarkInitializerName),
                c.Resolve<IWatermarkInitializeStateProvider>()))
                .Named<WatermarkComponent>(componentId);
        }
    }
}
