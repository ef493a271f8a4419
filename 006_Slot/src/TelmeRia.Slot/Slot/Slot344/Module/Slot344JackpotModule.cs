/*
 * Autofac registration for this slot's jackpot panel and popup. It adds the shared panel module,
 * one panel item module and one element data calculator for each of MINI, MINOR, MAJOR and GRAND,
 * plus the line cell builder, win item provider and several jackpot controllers and components
 * from other slots. The Slot344 popup manager is bound to ISlot307JackpotPopupManager, so the
 * reused Slot307 jackpot component opens this slot's popup. Two mapping configs assign the same
 * ids 0–3. The popup manager uses the id mapping for its reverse lookup, and the popup turns that
 * id into its "win_{id}" event. The module finishes with the panel node naming and cell kerning
 * configs.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell.Builders;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Win;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Slot.Slot.Slot290.Jackpot;
using TelmeRia.Slot.Slot.Slot307.AverageBet;
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using TelmeRia.Slot.Slot.Slot344.Jackpot;

namespace TelmeRia.Slot.Slot.Slot344.Module
{
    public class Slot344JackpotModule : Autofac.Module
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();

            // MINI, MINOR and MAJOR use DEFERRED update behaviour, while GRAND uses IMMEDIATELY.
            // All four use line containers without currency and the REGULAR data source.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MINI,  JackpotDataSource.REGULAR, JackpotItemStructureType.LINE_CONTAINERS_WITHOUT_CURRENCY, JackpotUpdateBehavior.DEFERRED));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MINOR, JackpotDataSource.REGULAR, JackpotItemStructureType.LINE_CONTAINERS_WITHOUT_CURRENCY, JackpotUpdateBehavior.DEFERRED));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MAJOR, JackpotDataSource.REGULAR, JackpotItemStructureType.LINE_CONTAINERS_WITHOUT_CURRENCY, JackpotUpdateBehavior.DEFERRED));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.GRAND, JackpotDataSource.REGULAR, JackpotItemStructureType.LINE_CONTAINERS_WITHOUT_CURRENCY, JackpotUpdateBehavior.IMMEDIATELY));

            // The same calculator type is registered four times under one service, and each
            // registration differs only in its NamedJackpot parameter. Resolving
            // IEnumerable<IJackpotElementDataCalculator> yields all four. Resolving a single
            // instance gives the last registration, GRAND, which is standard Autofac behaviour.
            builder.RegisterType<Slot307JackpotElementDataCalculator>()
                .WithParameter(new TypedParameter(typeof(NamedJackpot), NamedJackpot.MINI))
                .As<IJackpotElementDataCalculator>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot307JackpotElementDataCalculator>()
                .WithParameter(new TypedParameter(typeof(NamedJackpot), NamedJackpot.MINOR))
                .As<IJackpotElementDataCalculator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307JackpotElementDataCalculator>()
                .WithParameter(new TypedParameter(typeof(NamedJackpot), NamedJackpot.MAJOR))
                .As<IJackpotElementDataCalculator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307JackpotElementDataCalculator>()
                .WithParameter(new TypedParameter(typeof(NamedJackpot), NamedJackpot.GRAND))
                .As<IJackpotElementDataCalculator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RegularLineCellsBuilder>()
                .As<IJackpotLineCellsBuilder>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ProgressiveStatesJackpotWinItemsProvider>()
                .As<IJackpotWinItemsProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot290JackpotPrizePoolController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307JackpotBetController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307JackpotComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<JackpotTooltipComponent>()
                .InstancePerLifetimeScope();

            // ExternallyOwned stops Autofac from disposing the controller with its lifetime scope.
            // Disposal is left to whoever opens the popup, and the controller's own OnDispose
            // cleans up the popup.
            builder.RegisterType<Slot344JackpotPopupController>()
                .ExternallyOwned();

            // Registering the popup manager under the Slot307 interface replaces the popup that
            // Slot307 code resolves, for this slot only.
            builder.RegisterType<Slot344JackpotPopupManager>()
                .As<ISlot307JackpotPopupManager>()
                .InstancePerLifetimeScope();

            // This mapping is kept the same as the id mapping below. If the two ever differ,
            // integration ids and popup ids would point to different jackpots.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int> {
                        { NamedJackpot.MINI, 0 },
                        { NamedJackpot.MINOR, 1 },
                        { NamedJackpot.MAJOR, 2 },
                        { NamedJackpot.GRAND, 3 },
                    }
                })
                .As<IJackpotTypeToIntegrationMappingConfig>()
                .InstancePerLifetimeScope();

            // Slot344JackpotPopupManager uses this mapping to turn a popup key back into a
            // NamedJackpot. Every id here needs a matching "win_{id}" event in the popup scene,
            // from win_0 up to win_3.
            builder.Register(c => new JackpotTypeToIdMappingConfig {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int> {
                            { NamedJackpot.MINI, 0 },
                            { NamedJackpot.MINOR, 1 },
                            { NamedJackpot.MAJOR, 2 },
                            { NamedJackpot.GRAND, 3 },
                        },
                }).As<IJackpotTypeToIdMappingConfig>()
                .InstancePerLifetimeScope();
        
            // Panel nodes are located under the root id "jackpot", and element ids follow the
            // "jackpot_{0}" format pattern. Renaming nodes in the scene requires changing these
            // strings.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig {
                    Panels = new Dictionary<string, JackpotPanelStructureSubConfig> {
                        { "Default", new JackpotPanelStructureSubConfig { RootJackpotPanel = "jackpot", JackpotElementPattern = "jackpot_{0}" } }
                    },
                })
                .As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();
            
            builder.Register(c => new JackpotCellsPropsProviderConfig {
                DefaultKerning = 1
            }).As<IJackpotCellsPropsProviderConfig>().InstancePerLifetimeScope();
        }
    }
}
