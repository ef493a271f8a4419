/*
 * Configures the jackpots: popups for four jackpot names, local panel items for Mini, Minor and
 * Major, a social panel item for Mega, and structure, paytable and cell props configs. Mega is
 * also given to Slot305JackpotHandlerController together with its id and the social item
 * controller resolved by name. The icons extractor and the JackpotIconsProvider it needs are built
 * from Slot317 config objects.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot317.Modules
{
    internal class Slot317JackpotModule : Module
    {
        /// <summary>
        /// Mega jackpot id, handed to the handler controller as a typed int parameter.
        /// </summary>
        private const int MegaJpId = 3;

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPopupCommonModule>();
            // Each popup module takes a jackpot name string and the AutoPlay closing structure
            // type.
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.AutoPlay));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.AutoPlay));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.AutoPlay));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.AutoPlay));

            builder.RegisterModule<JackpotPanelCommonModule>();
            // Mega is absent here; its panel item comes from the social module below.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Mini, JackpotDataSource.Local, JackpotItemStructureType.Default, JackpotUpdateBehavior.Regular));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Minor, JackpotDataSource.Local, JackpotItemStructureType.Default, JackpotUpdateBehavior.Regular));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Major, JackpotDataSource.Local, JackpotItemStructureType.Default, JackpotUpdateBehavior.Regular));

            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // The string "Slot317MegaJackpot" is reused as the ISocialJackpotItemController name
            // in the handler registration, so the two must stay identical.
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.Mega, "Slot317MegaJackpot", JackpotItemStructureType.Default, "Social Jackpot"));
            builder.Register(c => new Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure.SocialJackpotIntegrationStructureConfig { RootNodeId = "social_jp", PlayerNameTextNodeId = "player_name_txt" })
                .As<Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure.ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();

            // Keys are jackpot ids looked up in the type-to-id config and values are paytable icon
            // ids, e.g. Mini's id maps to 35; Mega has no entry. If two types shared an id, the
            // collection initializer's Add would throw ArgumentException when this config is
            // resolved.
            builder.Register(c => new JackpotPaytableIconToIdMappingConfig
            {
                JackpotIdToIconId = new Dictionary<int, int>
                {
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Mini], 35 },
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Minor], 36 },
                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Major], 37 },
                }
            })
                .As<IJackpotPaytableIconToIdMappingConfig>()
                .InstancePerLifetimeScope();

            // One panel layout keyed "Default", with root node "jackpot" and element names taken
            // from the "jackpot_{0}" format pattern.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    { "Default", new JackpotPanelStructureSubConfig
                    {
                        RootJackpotPanel = "jackpot",
                        JackpotElementPattern = "jackpot_{0}",
                    } }
                }
            })
                .As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();

            // Besides the 0.7 default kerning, only '1' and ',' get a shift value, 0.2 each; every
            // other character has no entry in the mapping.
            builder.Register(c =>
            {
                return new JackpotCellsPropsProviderConfig
                {
                    DefaultKerning = 0.7f,
                    CellSymbolShiftMapping = new Dictionary<char, float>
                    {
                        { '1', 0.2f },
                        { ',', 0.2f },
                    }
                };

            })
                .As<IJackpotCellsPropsProviderConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot305JackpotHandlerController>()
                .WithParameter(TypedParameter.From(MegaJpId))
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot317MegaJackpot"))
                .InstancePerLifetimeScope();

            // One registration exposed under two interfaces, so within a scope both resolve to the
            // same extractor instance; its JackpotIconsProvider argument comes from the
            // registration below.
            builder.Register(c => new Slot317IconsExtractor(
                    c.Resolve<Slot317Config>().Icons.AllStickyIconsIds,
                    c.Resolve<Slot317Config>().Icons.StickyIconsIds,
                    c.Resolve<Slot317Config>().BonusReel,
                    c.Resolve<Shared.Managers.GameFeatureManager>(),
                    c.Resolve<Shared.Slot.EnvironmentComponents.Decorators.IStartGameResponseProvider>(),
                    c.Resolve<JackpotIconsProvider>())
                )
                .As<ISlot317IconsExtractor>()
                .As<ISlot305JackpotIconsExtractor>()
                .InstancePerLifetimeScope();

            // No lifetime is set, so Autofac's default applies and each resolve creates a new
            // provider; it receives two id lists, sticky jackpot icons first, then the bonus
            // reel's jackpot icons.
            builder.Register(c => new JackpotIconsProvider(new IList<int>[] {
                    c.Resolve<Slot317IconsConfig>().StickyJackpotIconsIds,
                    c.Resolve<Slot317BonusReelConfig>().JackpotIconsIds
                }));
        }
    }
}
