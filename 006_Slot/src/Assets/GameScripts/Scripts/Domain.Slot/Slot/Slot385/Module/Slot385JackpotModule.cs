/*
 * Wires this slot's jackpot features into an Autofac container: popups for five tiers, the shared
 * jackpot panel, four regular panel items fed from integration data, one social item for MEGA, and
 * the id, icon, node-name and digit-spacing configs those pieces read. Nothing is built during
 * Load; each lambda runs when a scope first resolves its service, so lookups such as the paytable
 * ids or the icon extractor's config reads happen at resolve time. The social part sits in a
 * virtual method so a derived module can replace it and keep the rest.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins;
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using TelmeRia.Slot.Slot.Slot385.Jackpot;
using TelmeRia.Slot.Slot.Slot385.ReSpins;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.EndWinProcess;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot385.Module
{
    public class Slot385JackpotModule : Autofac.Module
    {
        /// <summary>
        /// Order matters where one service type is registered more than once: Autofac returns the
        /// last registration for a single resolve and all of them, in order, for IEnumerable.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPopupCommonModule>();
            builder
                .RegisterType<Slot356JackpotPopupTypeMapping>()
                .As<IJackpotPopupTypeMapping>()
                .InstancePerLifetimeScope();
            // Each popup module adds its own IJackpotPopupFactory and IJackpotShowPopupController
            // bound to its key, so IEnumerable resolves yield five of each in this order, while a
            // single resolve gets the "grand" one because it is registered last.
            builder.RegisterModule(new Slot385JackpotPopupModule("mini"));
            builder.RegisterModule(new Slot385JackpotPopupModule("minor"));
            builder.RegisterModule(new Slot385JackpotPopupModule("major"));
            builder.RegisterModule(new Slot385JackpotPopupModule("mega"));
            builder.RegisterModule(new Slot385JackpotPopupModule("grand"));

            builder.RegisterModule<JackpotPanelCommonModule>();

            // One instance per scope answers both interfaces, so whatever the controller side
            // activates is what the provider side reports.
            builder.RegisterType<Slot385FakeActivationJackpotPanelController>()
                .InstancePerLifetimeScope()
                .As<IActiveJackpotPanelProvider>()
                .As<IActiveJackpotPanelController>();

            // Fixed integration ids, e.g. GRAND is 0 and MEGA is 4; the collection initializer
            // calls Add, so a repeated key would throw when this config is first resolved.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig
                 {
                     TypeToIdMapping = new Dictionary<NamedJackpot, int>
                     {
                         { NamedJackpot.GRAND, 0 },
                         { NamedJackpot.MAJOR, 1 },
                         { NamedJackpot.MINOR, 2 },
                         { NamedJackpot.MINI, 3 },
                         { NamedJackpot.MEGA, 4 },
                     }
                 })
                .As<IJackpotTypeToIntegrationMappingConfig>()
                .InstancePerLifetimeScope();

            /* Regular jackpot modules */
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.GRAND, JackpotDataSource.Integration, JackpotItemStructureType.Structure, JackpotUpdateBehavior.Default));
            // The regular items cover every tier except MEGA, which is shown only through the
            // social item.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MAJOR, JackpotDataSource.Integration, JackpotItemStructureType.Structure, JackpotUpdateBehavior.Default));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MINOR, JackpotDataSource.Integration, JackpotItemStructureType.Structure, JackpotUpdateBehavior.Default));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MINI, JackpotDataSource.Integration, JackpotItemStructureType.Structure, JackpotUpdateBehavior.Default));

            /* Social jackpot modules */
            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // Virtual, so a derived module can supply a different MEGA item and calculator set.
            RegisterSocialJackpotSpecificModule(builder);

            builder.Register(c => new SocialJackpotIntegrationStructureConfig
            {
                    RootNodeId = "social_jackpot",
                    PlayerNameTextNodeId = "player_name_txt",
            })
            .As<ISocialJackpotIntegrationStructureConfig>()
            .InstancePerLifetimeScope();

            // Keys come from whatever ids IJackpotTypeToIdMappingConfig returns when this config
            // is built; if it mapped GRAND to 0, the entry would be 0 → 35. MEGA gets no icon, and
            // two tiers sharing one id would make Add throw.
            builder.Register(c => new JackpotPaytableIconToIdMappingConfig
            {
                JackpotIdToIconId = new Dictionary<int, int>
                {
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.GRAND], 35 },
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.MAJOR], 36 },
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.MINOR], 37 },
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.MINI], 46 },
                }
            })
            .As<IJackpotPaytableIconToIdMappingConfig>()
            .InstancePerLifetimeScope();

            // A single panel keyed "Default"; "{0}" is a composite-format slot filled per jackpot
            // element.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    { "Default", new JackpotPanelStructureSubConfig
                        {
                            RootJackpotPanel = "jackpot_panel",
                            JackpotElementPattern = "jackpot_{0}"
                        }
                    },
                }
            })
            .As<IJackpotPanelNodesCommonStructureConfig>()
            .InstancePerLifetimeScope();

            // Only '1' and ',' get a shift entry (0.2 each); every other character has no entry in
            // this map.
            builder.Register(c => new JackpotCellsPropsProviderConfig
            {
                DefaultKerning = 0.7f,
                CellSymbolShiftMapping = new Dictionary<char, float>
                {
                    { '1'  , 0.2f },
                    { ','  , 0.2f },
                }
            })
            .As<IJackpotCellsPropsProviderConfig>()
            .InstancePerLifetimeScope();

            // One extractor per scope serves four service types, so code asking for the Slot317 or
            // Slot305 contracts receives this instance; the "MultiplierIcons" tag lookup and all
            // config reads run only when it is first resolved.
            builder.Register(c => new Slot385IconsExtractor(
                c.Resolve<Slot356Config>().Icons.AllStickyIconsIds,
                c.Resolve<Slot356Config>().Icons.StickyIconsIdsWithoutMultiplier,
                c.Resolve<Slot356Config>().Icons.IconsIdsByTag["MultiplierIcons"],
                c.Resolve<Slot356IconsConfig>().MultiplierByIconId,
                c.Resolve<Slot356Config>().BonusReel,
                c.Resolve<GameFeatureManager>(),
                c.Resolve<IStartGameResponseProvider>(),
                c.Resolve<JackpotIconsProvider>()))
                .AsSelf()
                .As<Slot317IconsExtractor>()
                .As<ISlot317IconsExtractor>()
                .As<ISlot305JackpotIconsExtractor>()
                .InstancePerLifetimeScope();

            // No lifetime is given, so Autofac's default creates a new provider for every resolve,
            // including the one the extractor takes. The lists are passed in a fixed order:
            // background, regular re-spin and white re-spin sticky ids, then bonus-reel jackpot
            // ids.
            builder.Register(c => new JackpotIconsProvider(
                new IList<int>[]
                {
                    c.Resolve<Slot356IconsConfig>().StickyJackpotBgIconsIds,
                    c.Resolve<Slot356IconsConfig>().StickyJackpotRegularRsIconsIds,
                    c.Resolve<Slot356IconsConfig>().StickyJackpotWhiteRsIconsIds,
                    c.Resolve<Slot317BonusReelConfig>().JackpotIconsIds,
                }));
        }

        protected virtual void RegisterSocialJackpotSpecificModule(ContainerBuilder builder)
        {
            // MEGA is served by a social item registered under "Slot385MegaJackpot".
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(
                NamedJackpot.MEGA,
                "Slot385MegaJackpot",
                JackpotItemStructureType.Structure,
                "Social Jackpot"));

            // Registered as the base type too, so it is one of three base-type registrations in
            // this method.
            builder.RegisterType<Slot385RegularRsJackpotCalculatorWithMultiplier>()
                .As<Slot385RegularRsJackpotCalculatorWithMultiplier>()
                .As<Slot385JackpotCalculatorWithMultiplierBase>()
                .InstancePerLifetimeScope();

            // The same type is registered twice, told apart by name and by the string constructor
            // argument "left" or "right". Because both also register as the base, IEnumerable of
            // the base yields regular, left, right, and a single base resolve gets the right one.
            builder.RegisterType<Slot385DoubleRsJackpotCalculatorWithMultiplier>()
                   .Named<Slot385DoubleRsJackpotCalculatorWithMultiplier>("left")
                   .As<Slot385JackpotCalculatorWithMultiplierBase>()
                   .InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From<string>("left"));

            builder.RegisterType<Slot385DoubleRsJackpotCalculatorWithMultiplier>()
                   .Named<Slot385DoubleRsJackpotCalculatorWithMultiplier>("right")
                   .As<Slot385JackpotCalculatorWithMultiplierBase>()
                   .InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From<string>("right"));

            // Resolving by name returns the scope's one instance of each side, so the aggregator
            // holds the same left and right calculators other consumers see, always left first.
            builder.Register( c => new Slot385DoubleRsJackpotCalculatorWithMultiplierAggregator(
                    new Slot385DoubleRsJackpotCalculatorWithMultiplier[]
                    {
                        c.ResolveNamed<Slot385DoubleRsJackpotCalculatorWithMultiplier>("left"),
                        c.ResolveNamed<Slot385DoubleRsJackpotCalculatorWithMultiplier>("right")
                    }))
                   .InstancePerLifetimeScope();

            // Registered as the Slot305 controller type, so code depending on that type receives
            // this one. The int constructor parameter is fixed to 5, and the social item
            // controller is looked up by the name "Slot356MegaJackpot".
            builder.RegisterType<Slot385JackpotHandlerController>()
                .As<Slot305JackpotHandlerController>()
                .AsSelf()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(5))
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot356MegaJackpot"));
        }
    }
}
