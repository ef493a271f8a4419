/*
 * Autofac module that wires up this machine's five-item jackpot panel: three minor jackpots, a
 * major jackpot and a RubyBeads jackpot. For each type it registers a panel item module and a
 * separate element data calculator. It then adds the shared cell builder, the win items provider,
 * the prize pool and bet controllers, the jackpot component and four small configuration objects.
 * The id map assigns 0 to 4 in panel order. The calculators look up progressive states by that id
 * and the popup manager reverses it, so the ids must stay unique.
 */
namespace TelmeRia.Slot.Slot.Slot307.Jackpot
{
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

    using System.Collections.Generic;

    public class Slot307JackpotModule : Module
    {
        #region Methods

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            // All five items use the Mini structure and read their values from the panel
            // controller; the three minors keep the default update behaviour.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.JpMinor, JackpotDataSource.FromPanelController, JackpotItemStructureType.Mini));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.JpMinor2, JackpotDataSource.FromPanelController, JackpotItemStructureType.Mini));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.JpMinor3, JackpotDataSource.FromPanelController, JackpotItemStructureType.Mini));
            // Major and RubyBeads are the only items given SilentAnim updates.
            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.JpMajor, JackpotDataSource.FromPanelController, JackpotItemStructureType.Mini, JackpotUpdateBehavior.SilentAnim));
            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.RubyBeads, JackpotDataSource.FromPanelController, JackpotItemStructureType.Mini, JackpotUpdateBehavior.SilentAnim));

            // Each calculator registration binds the NamedJackpot constructor argument through a
            // typed parameter, which gives five calculators under IJackpotElementDataCalculator.
            // Resolving a collection of that service yields one per jackpot, while a single
            // resolve in Autofac returns the last one registered, RubyBeads.
            builder.RegisterType<Slot307JackpotElementDataCalculator>().As<IJackpotElementDataCalculator>().InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(NamedJackpot.JpMinor));
            builder.RegisterType<Slot307JackpotElementDataCalculator>().As<IJackpotElementDataCalculator>().InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(NamedJackpot.JpMinor2));
            builder.RegisterType<Slot307JackpotElementDataCalculator>().As<IJackpotElementDataCalculator>().InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(NamedJackpot.JpMinor3));
            builder.RegisterType<Slot307JackpotElementDataCalculator>().As<IJackpotElementDataCalculator>().InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(NamedJackpot.JpMajor));
            builder.RegisterType<Slot307JackpotElementDataCalculator>().As<IJackpotElementDataCalculator>().InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(NamedJackpot.RubyBeads));

            // One line cell builder and one win items provider based on progressive states serve
            // all five items within a lifetime scope.
            builder.RegisterType<RegularLineCellsBuilder>().As<IJackpotLineCellsBuilder>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressiveStatesJackpotWinItemsProvider>().As<IJackpotWinItemsProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290JackpotPrizePoolController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot307JackpotBetController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot307JackpotComponent>().InstancePerLifetimeScope();

            // Holds the same ids as the id map below, but is registered under its own interface.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig
                   {
                       TypeToIdMapping = new Dictionary<NamedJackpot, int>
                                         {
                                             { NamedJackpot.JpMinor, 0 },
                                             { NamedJackpot.JpMinor2, 1 },
                                             { NamedJackpot.JpMinor3, 2 },
                                             { NamedJackpot.JpMajor, 3 },
                                             { NamedJackpot.RubyBeads, 4 }
                                         }
                   })
                   .As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();

            // Read by the element data calculators and by the popup manager. The popup manager's
            // reverse lookup takes the first type with a matching value, so each id must appear
            // only once; for example, id 3 maps back to JpMajor.
            builder.Register(_ => new JackpotTypeToIdMappingConfig
                   {
                       TypeToIdMapping = new Dictionary<NamedJackpot, int>
                                         {
                                             { NamedJackpot.JpMinor, 0 },
                                             { NamedJackpot.JpMinor2, 1 },
                                             { NamedJackpot.JpMinor3, 2 },
                                             { NamedJackpot.JpMajor, 3 },
                                             { NamedJackpot.RubyBeads, 4 }
                                         }
                   })
                   .As<IJackpotTypeToIdMappingConfig>()
                   .InstancePerLifetimeScope();

            // A single panel configuration under the key Default, with the root node named jackpot
            // and element names built from the pattern jackpot_{0}.
            builder.Register(_ => new JackpotPanelNodesCommonStructureConfig
                   {
                       Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                                {
                                    {
                                        "Default",
                                        new JackpotPanelStructureSubConfig { RootJackpotPanel = "jackpot", JackpotElementPattern = "jackpot_{0}" }
                                    }
                                }
                   })
                   .As<IJackpotPanelNodesCommonStructureConfig>()
                   .InstancePerLifetimeScope();

            // Sets the default kerning for jackpot cells to 1.
            builder.Register(_ => new JackpotCellsPropsProviderConfig { DefaultKerning = 1f })
                   .As<IJackpotCellsPropsProviderConfig>()
                   .InstancePerLifetimeScope();
        }

        #endregion
    }
}
