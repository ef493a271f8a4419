/*
 * Registers the Slot317 re-spin services in Autofac: it loads the core re-spin module, then adds
 * an engine provider for the re-spin slot mode, a sticky icon renderer controller, an icon setter
 * and a bonus reel engine provider for the giant-reel re-spin mode. Every registration here is per
 * lifetime scope, so services resolved in one scope share single instances.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.SlotCommon.Slot252;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot317.Modules
{
    public class Slot317ReSpinsConfigurationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Loads the nested re-spin module first, so its registrations are part of the same
            // container.
            builder.RegisterModule<Slot317ReSpinsModule>();
            
            // Registered under its concrete type only, with the re-spin slot mode; the icon setter
            // below resolves this same instance within its scope.
            builder.Register(c =>
                new DefaultModeEnginesProvider(
                    c.Resolve<ISlot252SlotSwitcherConfig>().RespinSlotMode,
                    c.Resolve<ISlotSwitcherEngineConfig>(),
                    c.Resolve<IMultiReelEngine>(),
                    c.Resolve<IMultiEngineReelMapping>(),
                    c.Resolve<IResponseProvider<SpinResponse>>())).InstancePerLifetimeScope();
            
            builder.Register(c =>
            {
                // Autofac's lambda context is only valid while this registration is being
                // resolved, so the renderer factory must capture this resolved context instead,
                // because it runs later.
                var cc = c.Resolve<IComponentContext>();

                // The controller gets a delegate, not a renderer: each call with a dto builds a
                // new renderer with fresh dependencies and that dto.
                return new Slot317StickyIconRendererController(
                        c.Resolve<Slot317IconsConfig>().AllStickyIconsIds,
                        c.Resolve<ISlot252SlotSwitcherConfig>().RespinSlotMode,
                        c.Resolve<ISlotSwitcherEngineConfig>(),
                        c.Resolve<Slot317RespinConfig>(),
                        c.Resolve<IMultiEngineReelMapping>(),
                        dto => new Slot317StickyIconRenderer(
                            cc.Resolve<IStageHolder>(),
                            cc.Resolve<IMultiReelEngine>(),
                            cc.Resolve<ISlotSceneProvider>(),
                            cc.Resolve<IMultiEngineSlotParams>(),
                            cc.Resolve<IMultiEngineResponseHolder>(),
                            cc.Resolve<ISlot317StickyIconFactory>(),
                            cc.Resolve<IStartGameResponseProvider>(),
                            cc.Resolve<GameFeatureManager>(), 
                            dto));
            })
                .As<ISlot317StickyIconRendererController>()
                .InstancePerLifetimeScope();

            // Gets the empty icon id and the per-scope engine provider registered above.
            builder.Register(c =>
                    new Slot317IconsSetter(
                        c.Resolve<Slot317IconsConfig>().EmptyIconId,
                        c.Resolve<DefaultModeEnginesProvider>()))
                .InstancePerLifetimeScope();

            // Uses the giant-reel re-spin mode, not the plain re-spin mode used above.
            builder.Register(c =>
                    new Slot317BonusReelEngineProvider(
                        c.Resolve<Slot317IconsConfig>().EmptyIconId,
                        c.Resolve<ISlot252SlotSwitcherConfig>().RespinGiantReelSlotMode,
                        c.Resolve<ISlotSwitcherEngineConfig>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.Resolve<IMultiGameConfig>(),
                        c.Resolve<IMultiEngineReelMapping>(),
                        c.Resolve<IResponseProvider<SpinResponse>>()))
                .InstancePerLifetimeScope();
        }
    }
}
