/*
 * Registers the regular re-spins pieces for Slot356: the re-spins module, a named engine provider
 * for the regular re-spins slot mode, the sticky icon renderer controller, the icons setter and
 * the bonus reel engine provider. The social jackpot dependency string given to the constructor is
 * passed unchanged to Slot356ReSpinsModule. The icons setter resolves the engine provider by name,
 * so the two registrations must share the same name.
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
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins;

namespace TelmeRia.Slot.Slot.Slot356.Modules
{
    public class Slot356ReSpinsConfigurationModule : Autofac.Module
    {
        /// <summary>
        /// nameof yields the string "RegularReSpinsEngineProvider"; it keys the named
        /// DefaultModeEnginesProvider, which Autofac does not return when resolved by type alone.
        /// </summary>
        public const string RegularReSpinsEngineProvider = nameof(RegularReSpinsEngineProvider);

        private readonly string _socialJackpotDependencyConstant;

        public Slot356ReSpinsConfigurationModule(string socialJackpotDependencyConstant)
        {
            _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
        }

        protected override void Load(ContainerBuilder builder)
        {
            RegisterRespinsModule(builder);
            
            builder.Register(c => new DefaultModeEnginesProvider(c.Resolve<Slot356SlotSwitcherConfig>().RegularReSpinsSlotMode,
                    c.Resolve<ISlotSwitcherEngineConfig>(), c.Resolve<IMultiReelEngine>(), c.Resolve<IMultiEngineReelMapping>(),
                    c.Resolve<IResponseProvider<SpinResponse>>()))
                .Named<DefaultModeEnginesProvider>(RegularReSpinsEngineProvider)
                .InstancePerLifetimeScope();
            builder.Register(c =>
                {
                    // The c given to a registration delegate is valid only during that resolve, so
                    // IComponentContext is resolved into cc for the renderer factory. That factory
                    // runs later, once per dto, and builds a new Slot317StickyIconRenderer each
                    // time.
                    var cc = c.Resolve<IComponentContext>();
                    return new Slot317StickyIconRendererController(c.Resolve<Slot356IconsConfig>().AllStickyIconsIds,
                        c.Resolve<Slot356SlotSwitcherConfig>().RegularReSpinsSlotMode, c.Resolve<ISlotSwitcherEngineConfig>(), c.Resolve<Slot317RespinConfig>(),
                        c.Resolve<IMultiEngineReelMapping>(),
                        dto => new Slot317StickyIconRenderer(cc.Resolve<Slots.Common.StagesBase.IStageHolder>(), cc.Resolve<IMultiReelEngine>(),
                            cc.Resolve<ISlotSceneProvider>(), cc.Resolve<IMultiEngineSlotParams>(), cc.Resolve<IMultiEngineResponseHolder>(),
                            cc.Resolve<ISlot317StickyIconFactory>(), cc.Resolve<IStartGameResponseProvider>(), cc.Resolve<GameFeatureManager>(), dto));
                })
                .As<ISlot317StickyIconRendererController>()
                .InstancePerLifetimeScope();
            
            // Takes the engine provider by name; resolving DefaultModeEnginesProvider by type here
            // would not find the named registration.
            builder.Register(c => new Slot356IconsSetter(c.Resolve<Slot356IconsConfig>().EmptyIconId,
                    c.ResolveNamed<DefaultModeEnginesProvider>(RegularReSpinsEngineProvider)))
                .InstancePerLifetimeScope();
            // Uses the regular re-spins bonus reel id and the same empty icon id as the icons
            // setter above.
            builder.Register(c => new Slot317BonusReelEngineProvider(c.Resolve<Slot356IconsConfig>().EmptyIconId,
                    c.Resolve<Slot356SlotSwitcherConfig>().RegularReSpinsBonusReelId, c.Resolve<ISlotSwitcherEngineConfig>(),
                    c.Resolve<IMultiReelEngine>(), c.Resolve<IMultiGameConfig>(), c.Resolve<IMultiEngineReelMapping>(),
                    c.Resolve<IResponseProvider<SpinResponse>>()))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Virtual so a subclass can register a different re-spins module; the base version passes
        /// on the stored dependency string.
        /// </summary>
        protected virtual void RegisterRespinsModule(ContainerBuilder builder)
        {
            builder.RegisterModule(new Slot356ReSpinsModule(_socialJackpotDependencyConstant));
        }
    }
}
