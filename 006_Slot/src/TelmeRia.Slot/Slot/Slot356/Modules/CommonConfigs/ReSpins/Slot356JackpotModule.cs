/*
 * Wires the Slot356 jackpot features into an Autofac container: popups for five jackpot names, a
 * balance-fed panel item for four regular jackpots, a social mega jackpot item, and the configs
 * these components read. Several registrations are built at resolve time from other registered
 * configs, so the paytable icon map, the icon extractor and the icons provider depend on what
 * those configs hold. Most registrations are per lifetime scope, so each scope shares one instance
 * of each. A subclass can replace the social jackpot item and its handler controller by overriding
 * the virtual hook.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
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
using System.Collections.Generic;
using ISlot305JackpotIconsExtractor = TelmeRia.Slot.Slot.Slot305.Jackpot.ISlot305JackpotIconsExtractor;

namespace TelmeRia.Slot.Slot.Slot356.Modules
{
    public class Slot356JackpotModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Shared popup registrations come first; the five JackpotPopupModule calls below add
            // one popup each, keyed by a lowercase name, all with Regular closing.
            builder.RegisterModule<JackpotPopupCommonModule>();

            builder.RegisterType<Slot356JackpotPopupTypeMapping>()
                .As<IJackpotPopupTypeMapping>()
                .InstancePerLifetimeScope();
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.Regular));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.Regular));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.Regular));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.Regular));
            builder.RegisterModule(new JackpotPopupModule("grand", PopupClosingStructureType.Regular));

            builder.RegisterModule<JackpotPanelCommonModule>();

            // Integration ids run 0 to 4, with the mega slot held by SocialMega as id 4; there is
            // no NamedJackpot.Mega key, so indexing this dictionary with it would throw
            // KeyNotFoundException.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.Mini, 0 },
                    { NamedJackpot.Minor, 1 },
                    { NamedJackpot.Major, 2 },
                    { NamedJackpot.Grand, 3 },
                    { NamedJackpot.SocialMega, 4 }
                }
            })
              .As<IJackpotTypeToIntegrationMappingConfig>()
              .InstancePerLifetimeScope();
            // Four panel items fed from the balance, all with Base structure and Auto updates;
            // SocialMega is not among them and gets its item from
            // RegisterSocialJackpotSpecificModule instead.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Mini,
                JackpotDataSource.Balance, JackpotItemStructureType.Base, JackpotUpdateBehavior.Auto));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Minor,
                JackpotDataSource.Balance, JackpotItemStructureType.Base, JackpotUpdateBehavior.Auto));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Major,
                JackpotDataSource.Balance, JackpotItemStructureType.Base, JackpotUpdateBehavior.Auto));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Grand,
                JackpotDataSource.Balance, JackpotItemStructureType.Base, JackpotUpdateBehavior.Auto));

            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // its social jackpot's nodes, as Slot305JackpotModule names them (a guess: 356's scene is not here)
            builder.Register(c => new SocialJackpotIntegrationStructureConfig { RootNodeId = "social_jp", PlayerNameTextNodeId = "player_name_txt" })
                .As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();
            // Going through the virtual hook lets a subclass swap the social item and handler
            // controller while keeping the common social registrations above.
            RegisterSocialJackpotSpecificModule(builder);

            // Each key is whatever id IJackpotTypeToIdMappingConfig gives the named jackpot,
            // looked up when this config is first built: an id of 0 for Mini would map to icon 35.
            // SocialMega has no entry, so it gets no paytable icon here.
            builder.Register(c => new JackpotPaytableIconToIdMappingConfig
            {
                JackpotIdToIconId = new Dictionary<int, int>
                {
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Mini], 35 },
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Minor], 36 },
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Major], 37 },
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Grand], 46 },
                }
            })
              .As<IJackpotPaytableIconToIdMappingConfig>()
              .InstancePerLifetimeScope();

            // Panels are keyed by game mode; each names a root node and a one-placeholder format
            // pattern for its jackpot elements, the same pattern in all three. DoubleReSpins uses
            // the root top_panel_Duo rather than one built from its key.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    { "BaseGame", new JackpotPanelStructureSubConfig { RootJackpotPanel = "top_panel_BaseGame", JackpotElementPattern = "jackpot_{0}" } },
                    { "ReSpins", new JackpotPanelStructureSubConfig { RootJackpotPanel = "top_panel_ReSpins", JackpotElementPattern = "jackpot_{0}" } },
                    { "DoubleReSpins", new JackpotPanelStructureSubConfig { RootJackpotPanel = "top_panel_Duo", JackpotElementPattern = "jackpot_{0}" } }
                }
            })
              .As<IJackpotPanelNodesCommonStructureConfig>()
              .InstancePerLifetimeScope();

            // The default kerning of 0.7 is a single value; only '1' and ',' have shift entries,
            // 0.2 each.
            builder.Register(c => new JackpotCellsPropsProviderConfig
            {
                DefaultKerning = .7f,
                CellSymbolShiftMapping = new Dictionary<char, float>{{'1', .2f}, {',', .2f}}
            })
              .As<IJackpotCellsPropsProviderConfig>()
              .InstancePerLifetimeScope();

            // One registration exposed under both extractor interfaces, so within a lifetime scope
            // Slot305 and Slot317 consumers get the same instance. Sticky icon lists and the bonus
            // reel come from Slot356Config, and the icons provider is the registration below.
            builder.Register(c => new Slot317IconsExtractor(
                c.Resolve<Slot356Config>().Icons.AllStickyIconsIds,
                c.Resolve<Slot356Config>().Icons.StickyIconsIds,
                c.Resolve<Slot356Config>().BonusReel,
                c.Resolve<GameFeatureManager>(),
                c.Resolve<IStartGameResponseProvider>(),
                c.Resolve<JackpotIconsProvider>()))
                .As<ISlot317IconsExtractor>()
                .As<ISlot305JackpotIconsExtractor>()
                .InstancePerLifetimeScope();

            // Registered without As or a lifetime, so Autofac exposes it only as
            // JackpotIconsProvider and builds a new one on each resolve. It gets four icon id
            // lists in this order: three from Slot356IconsConfig, then the bonus reel jackpot
            // icons from Slot317BonusReelConfig.
            builder.Register(c => new JackpotIconsProvider(
                    new IList<int>[]
                    {
                        c.Resolve<Slot356IconsConfig>().StickyJackpotBgIconsIds,
                        c.Resolve<Slot356IconsConfig>().StickyJackpotRegularRsIconsIds,
                        c.Resolve<Slot356IconsConfig>().StickyJackpotWhiteRsIconsIds,
                        c.Resolve<Slot317BonusReelConfig>().JackpotIconsIds
                    }));
        }

        /// <summary>
        /// Virtual hook for the social mega jackpot item and the handler controller that reads it.
        /// </summary>
        protected virtual void RegisterSocialJackpotSpecificModule(ContainerBuilder builder)
        {
            // Keep this name equal to the one the handler controller below uses to resolve its
            // ISocialJackpotItemController; changing one string without the other breaks that
            // resolve.
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.SocialMega,
                "Slot356MegaJackpot", JackpotItemStructureType.Base, "Social Jackpot"));

            // Registered under the Slot305 base type, so code asking for
            // Slot305JackpotHandlerController gets this Slot356 subclass; its int constructor
            // argument is fixed at 5 and its social item controller is the named one.
            builder.RegisterType<Slot356JackpotHandlerController>()
                .As<Slot305JackpotHandlerController>()
                .WithParameter(TypedParameter.From(5))
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot356MegaJackpot"))
                .InstancePerLifetimeScope();
        }
    }
}
