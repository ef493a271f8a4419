/*
 * Registers the Slot366 jackpot UI in Autofac: three in-game panel items, one social jackpot item,
 * a popup module for each jackpot id, an icon provider, and the node-structure configs the panels
 * use. The only external input is the social jackpot dependency constant passed to the
 * constructor. Each registration is per lifetime scope.
 */
using Autofac;
using System.Collections.Generic;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot366.Features;

namespace TelmeRia.Slot.Slot.Slot366.Module
{
    public class Slot366JackpotModule : Autofac.Module
    {
        /// <summary>
        /// Set once in the constructor and used only when building the social jackpot item module
        /// in Load.
        /// </summary>
        private readonly string _socialJackpotDependencyConstant;

        public Slot366JackpotModule(string socialJackpotDependencyConstant)
        {
            _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
        }

        protected override void Load(ContainerBuilder builder)
        {
            //Jackpot UI.
            builder.RegisterModule<JackpotPanelCommonModule>();

            // Mini, Minor and Major share the same data source, label-and-flash node structure and
            // Restore update behaviour; only the named jackpot differs.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Mini,
                JackpotDataSource.SlotInGameMultipleJP, JackpotItemStructureType.LabelAndFlashNodes,
                JackpotUpdateBehavior.Restore));

            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Minor,
                JackpotDataSource.SlotInGameMultipleJP, JackpotItemStructureType.LabelAndFlashNodes,
                JackpotUpdateBehavior.Restore));

            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Major,
                JackpotDataSource.SlotInGameMultipleJP, JackpotItemStructureType.LabelAndFlashNodes,
                JackpotUpdateBehavior.Restore));

            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // Unlike the other items, the social item shows numeric text plus a player name. It
            // receives the constructor-supplied dependency constant together with a fixed
            // identifier string.
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(NamedJackpot.Maas, _socialJackpotDependencyConstant,
                JackpotItemStructureType.NumericTextAndPlayerName, "WizardsCauldronSocialJackpot"));

            builder.RegisterModule<JackpotPopupCommonModule>();
            // Each popup id gets its own module. The plain ids close separately, and the "_fast"
            // variants close merged. "mega" has no fast variant here.
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.Separate));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.Separate));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.Separate));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.Separate));
            builder.RegisterModule(new JackpotPopupModule("mini_fast", PopupClosingStructureType.Merged));
            builder.RegisterModule(new JackpotPopupModule("minor_fast", PopupClosingStructureType.Merged));
            builder.RegisterModule(new JackpotPopupModule("major_fast", PopupClosingStructureType.Merged));

            // Registered without As, so it resolves only as Slot366JackpotIconsProvider. It reads
            // JackpotsConfig from the main config at resolve time, so Slot366MainConfig must be
            // registered in the container.
            builder.Register(c => new Slot366JackpotIconsProvider(c.Resolve<Configs.Slot366MainConfig>().JackpotsConfig))
                .InstancePerLifetimeScope();


            // The one panel entry is keyed "Default". JackpotElementPattern holds a {0}
            // placeholder, so formatting it with, for example, "mini" gives "jackpot_mini" under
            // the "jackpot" root node.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
                {
                    Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                    {
                        {
                            "Default",
                            new JackpotPanelStructureSubConfig
                            {
                                RootJackpotPanel = "jackpot",
                                JackpotElementPattern = "jackpot_{0}"
                            }
                        }
                    }
                }).As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();

            // Gives the node ids for the social jackpot root and its player-name text, matching
            // the NumericTextAndPlayerName structure chosen above.
            builder.Register(c => new SocialJackpotIntegrationStructureConfig
                    { RootNodeId = "social_jp", PlayerNameTextNodeId = "player_name_txt" }).
                As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();
        }
    }
}
