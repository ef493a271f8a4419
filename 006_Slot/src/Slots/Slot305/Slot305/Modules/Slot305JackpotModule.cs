/*
 * Registers this slot's jackpot feature. It adds locally sourced panel items for Mini, Minor and
 * Major, a social panel item and a handler for Mega, popups for all four, and configs that name
 * panel nodes and map jackpot ids to paytable icons. Several configs are built in lambdas, so
 * values they read from other registrations are fetched only when the config is first resolved in
 * a scope. The social part lives in a virtual method so a derived module can replace it.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using TelmeRia.Slot.Slot.Slot305.Tooltip;

namespace TelmeRia.Slot.Slot.Slot305.Modules
{
    /// <summary>
    /// With no access modifier, the class is internal to its assembly.
    /// </summary>
    class Slot305JackpotModule : Module
    {
        /// <summary>
        /// Supplied to the jackpot handler controller as its int constructor argument.
        /// </summary>
        private const int MegaJpId = 3;
        
        protected override void Load(ContainerBuilder builder)
        {
            //common structure
            builder.RegisterModule<JackpotPanelCommonModule>();
            
            // Mega is not registered here; it comes in through the social item module instead.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Mini, JackpotDataSource.Local, JackpotItemStructureType.CasinoUnitAmounts));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Minor, JackpotDataSource.Local, JackpotItemStructureType.CasinoUnitAmounts));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Major, JackpotDataSource.Local, JackpotItemStructureType.CasinoUnitAmounts));
            
            //Social Structure
            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            RegisterSocialJackpotSpecificModule(builder);

            //popups
            builder.RegisterModule<JackpotPopupCommonModule>();
            
            // Popups are keyed by lowercase strings rather than NamedJackpot values. All four use
            // the paytable closing structure.
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.Paytable));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.Paytable));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.Paytable));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.Paytable));

            //jackpot paytable mapping to icons
            builder.Register(c => new JackpotPaytableIconToIdMappingConfig()
            {
                JackpotIdToIconId = new Dictionary<int, int>
                {
                    {
                        c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Mini],
                        Slot305IconsIds.Icon23_Jp_Mini
                    },
                    {
                        c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Minor],
                        Slot305IconsIds.Icon24_Jp_Minor
                    },
                    {
                        c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Major],
                        Slot305IconsIds.Icon25_Jp_Major
                    },
                }
            }).As<IJackpotPaytableIconToIdMappingConfig>().InstancePerLifetimeScope();

            //names of jackpots used in structure panels
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig()
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    {
                        "Default", new JackpotPanelStructureSubConfig()
                        {
                            RootJackpotPanel = "jackpot",
                            JackpotElementPattern = "jackpot_{0}",
                        }
                    }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();

            // Supplies the social jackpot's root node id and the id of the text node for the
            // player name.
            builder.Register(c => new SocialJackpotIntegrationStructureConfig
            {
                RootNodeId = "social_jp",
                PlayerNameTextNodeId = "player_name_txt"
            }).As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();
            
            // tooltip
            builder.RegisterType<Slot305JackpotTooltipComponent>()
                .InstancePerLifetimeScope();

            // jackpot
            builder.RegisterType<Slot305JackpotIconsExtractor>()
                .As<ISlot305JackpotIconsExtractor>()
                .InstancePerLifetimeScope();
            
            // Registered as its concrete type only, so consumers must depend on
            // Slot305MegaJackpotAnticipatorHelper directly.
            builder.RegisterType<Slot305MegaJackpotAnticipatorHelper>()
                .InstancePerLifetimeScope();
            
            // With no As<> and no lifetime call, this is exposed only as JackpotIconsProvider, and
            // Autofac's default creates a new instance per resolve. The array holds the small
            // sticky icon ids first and the big ones second, both read from Slot305IconsConfig.
            builder.Register(c => new JackpotIconsProvider(new IList<int>[]
            {
                c.Resolve<Slot305IconsConfig>().SmallStickyJackpotIconsIds,
                c.Resolve<Slot305IconsConfig>().BigStickyJackpotIconsIds
            }));
        }

        /// <summary>
        /// Protected virtual, so a subclass can override it to register a different social jackpot
        /// setup.
        /// </summary>
        protected virtual void RegisterSocialJackpotSpecificModule(ContainerBuilder builder)
        {
            // The handler below resolves a named ISocialJackpotItemController with the string
            // "Slot305MegaJackpot", so that name and this one must stay equal.
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.Mega,
                "Slot305MegaJackpot",
                JackpotItemStructureType.CasinoUnitAmounts,
                "Mega-Hold n Respin"));
            
            // Registered as its own type. It gets MegaJpId for its int parameter and the named
            // Mega social item controller for its ISocialJackpotItemController parameter.
            builder.RegisterType<Slot305JackpotHandlerController>()
                .WithParameter(new TypedParameter(typeof(int), MegaJpId))
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot305MegaJackpot"))
                .InstancePerLifetimeScope();
        }
    }
}
