/*
 * Autofac module that wires the slot's jackpot display. It registers popup modules for five
 * jackpot names and the common panel and social jackpot panel modules. It adds two casino-tied
 * social jackpot items and configuration objects for panel node names, cell kerning and two
 * jackpot-to-number mappings. Finally it registers the popup controller and an icon provider built
 * from the jackpot configuration. All instances registered with InstancePerLifetimeScope are
 * shared within one lifetime scope.
 */
namespace TelmeRia.Slot.Slot.Slot340.Modules
{
    using System.Collections.Generic;
    using Autofac;
    using TelmeRia.Shared.Popups.Jackpot.Modules;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Slot.Slot.Slot340.Configs;
    using TelmeRia.Slot.Slot.Slot340.Jackpots;

    internal class Slot340JackpotModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPopupCommonModule>();
            // One popup module per jackpot name. Each name is passed as a string, so it has to
            // match the name the popup module expects.
            builder.RegisterModule(new JackpotPopupModule("mini"));
            builder.RegisterModule(new JackpotPopupModule("minor"));
            builder.RegisterModule(new JackpotPopupModule("major"));
            builder.RegisterModule(new JackpotPopupModule("mega"));
            builder.RegisterModule(new JackpotPopupModule("super"));
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<SocialJackpotPanelCommonModule>();

            // Each item ties a NamedJackpot value to a resource key, a structure type and a
            // display label. Here SUPER_JACKPOT uses the Slot340MegaJackpot key with a Mega label,
            // and REGULAR_JACKPOT uses the Slot340SuperJackpot key with a Super label.
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.SUPER_JACKPOT, "Slot340MegaJackpot", JackpotItemStructureType.CASINO_TIED, "Mega - Wild/Wild or Frenzy Mode"));
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.REGULAR_JACKPOT, "Slot340SuperJackpot", JackpotItemStructureType.CASINO_TIED, "Super - Wild/Wild or Frenzy Mode"));
            // Names the scene nodes that the social jackpot panel uses for its root and for the
            // player name text.
            builder.Register(c => new SocialJackpotIntegrationStructureConfig { RootNodeId = "social_jackpot", PlayerNameTextNodeId = "player_name_txt" })
                .As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();

            // One entry per game mode panel. Every entry shares the element pattern with a {0}
            // placeholder, and the Custom key points at the frenzy root node.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>()
                {
                    { "BaseGame", new JackpotPanelStructureSubConfig{ RootJackpotPanel = "top_panel_BaseGame", JackpotElementPattern = "jackpot_{0}" } },
                    { "FreeSpins", new JackpotPanelStructureSubConfig{ RootJackpotPanel = "top_panel_FreeSpins", JackpotElementPattern = "jackpot_{0}" } },
                    { "Custom", new JackpotPanelStructureSubConfig{ RootJackpotPanel = "top_panel_Frenzy", JackpotElementPattern = "jackpot_{0}" } }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();

            // Gives jackpot cells a default kerning of 1.
            builder.Register(c => new JackpotCellsPropsProviderConfig
            {
                DefaultKerning = 1f

            }).As<IJackpotCellsPropsProviderConfig>().InstancePerLifetimeScope();

            // Only the two social jackpots get integration numbers, SUPER_JACKPOT 2 and
            // REGULAR_JACKPOT 1. Other named jackpots have no entry in this map.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>()
                {
                    { NamedJackpot.SUPER_JACKPOT, 2 },
                    { NamedJackpot.REGULAR_JACKPOT, 1 }

                }
            }).As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();

            // Assigns ids 0 to 4 to five named jackpots. These ids are separate from the
            // integration numbers above, so SUPER_JACKPOT is 3 here but 2 there.
            builder.Register(c => new JackpotTypeToIdMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>()
                {
                    { NamedJackpot.MEGA_JACKPOT, 0 },
                    { NamedJackpot.MAJOR_JACKPOT, 1 },
                    { NamedJackpot.MINOR_JACKPOT, 2 },
                    { NamedJackpot.SUPER_JACKPOT, 3 },
                    { NamedJackpot.REGULAR_JACKPOT, 4 }

                }
            }).As<IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();

            // One controller per lifetime scope, resolved with the popup controller, queue,
            // jackpot config and icon provider.
            builder.RegisterType<Slot340JackpotPopupController>().InstancePerLifetimeScope();

            // Registered without a lifetime setting, so Autofac creates a new provider for each
            // dependency. It needs Slot340JackpotsConfig to be resolvable and uses the same
            // JackpotCashIconIds list that the popup controller filters on.
            builder.Register(c => new JackpotIconsProvider
            (
                c.Resolve<Slot340JackpotsConfig>().JackpotCashIconIds
            ));
        }
    }
}
