/*
 * Wires the free-spin and jackpot features into an Autofac container as two modules. The free-spin
 * module registers popup modules, scatter icon and fly-object services, and individual workers. It
 * then chains some of those workers into named CompositeSequenceWorker instances and gives each
 * chain to a WorkerStateMachineController under a state-name string. The jackpot module registers
 * three server-fed panel items, one social jackpot item, four popups and the node-name configs
 * that the panels and the social jackpot read.
 */
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Controller;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.UI;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Controller;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Processor;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Worker;
using TelmeRia.Slot.Slot.Slot336.Features.Footer;
using TelmeRia.Slot.Slot.Slot336.Features.Footer.Worker;
using TelmeRia.Slot.Slot.Slot336.FreeSpins;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Fly;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot336.Module
{
    /// <summary>
    /// Sets up free spins in three layers: single workers are registered, sequences are built from
    /// them by type or by name, and each sequence goes to a state controller. A name used at any
    /// layer must match the one registered at the layer below, or resolution fails.
    /// </summary>
    public class Slot336FreeSpinsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Dependencies
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            // Start and end-win popups use NextAfterPreviousClosed, while the retrigger and
            // end-no-win popups on the following lines use OnlyNext.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.NextAfterPreviousClosed));
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.OnlyNext));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.NextAfterPreviousClosed));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.OnlyNext));

            // Worker components
            builder.RegisterType<Slot336FreeSpinWinBoxUpdateComponent>().InstancePerLifetimeScope();
            // Each InstancePerLifetimeScope registration yields one shared instance per scope, so
            // every service in that scope that takes this holder gets the same object.
            builder.RegisterType<Slot336ScatBlocksPanelHolder>().InstancePerLifetimeScope();

            // Worker configs
            builder.RegisterType<Slot336ScatDataProvider>().As<ISlot336ScatDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ScatIconsProcessor>().As<ISlot336ScatIconsProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ScatIconAnimController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ScatIconRevealController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FlyObjectIconProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FlyObjectPanelProcessor>().InstancePerLifetimeScope();
            // Slot336PanelScatController is registered three times under the same interface, and
            // each registration passes a different colour string to the constructor through a
            // string-typed parameter. Resolving IEnumerable<ISlot336ScatIconController> gives all
            // three, one per colour. Resolving the interface alone gives only the last one
            // registered ("Red"), because in Autofac the last registration wins.
            builder.RegisterType<Slot336PanelScatController>().As<ISlot336ScatIconController>().InstancePerLifetimeScope().WithParameter(TypedParameter.From("Blue"));
            builder.RegisterType<Slot336PanelScatController>().As<ISlot336ScatIconController>().InstancePerLifetimeScope().WithParameter(TypedParameter.From("Green"));
            builder.RegisterType<Slot336PanelScatController>().As<ISlot336ScatIconController>().InstancePerLifetimeScope().WithParameter(TypedParameter.From("Red"));

            // Workers
            builder.RegisterType<Slot336RecoverIconsWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FreeSpinWinBoxRecoveryWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336EndFreeSpinsPopupDataProvider>().As<IEndFreeSpinsPopupDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336BeginFreeSpinsWinBoxResetWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340ClearWinLinesWorker>().InstancePerLifetimeScope();
            // Registered by name only, so it can be reached only through ResolveNamed or
            // ResolvedParameter.ForNamed with the same key. The state controllers further down
            // look it up with Workers.ScatSymbolsCollection.
            builder.RegisterType<Slot336ProcessIconsWorker>().Named<IWorker>(Workers.ScatSymbolsCollection).InstancePerLifetimeScope();
            builder.RegisterType<Slot336CompleteIconsWorker>().Named<IWorker>(Workers.ScatSymbolsCollectionEndOfFreeSpin).InstancePerLifetimeScope();

            // The two workers in this sequence are looked up by literal names that this module
            // never registers itself, so another module in the same container must register them.
            // Otherwise Autofac throws when "EndFreeSpins" is resolved. The literal "EndFreeSpins"
            // must stay equal to Workers.EndFreeSpins, which the EndOfFreeSpins controller uses as
            // its lookup key.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                    c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup")
                ))
                .Named<IWorker>("EndFreeSpins")
                .InstancePerLifetimeScope();

            // Passes the icon recovery worker and then the win-box recovery worker to the
            // sequence, in that order. Because both are per-scope, these are the same instances
            // any other consumer in the scope receives.
            builder.Register(c => new CompositeSequenceWorker(
                    c.Resolve<Slot336RecoverIconsWorker>(),
                    c.Resolve<Slot336FreeSpinWinBoxRecoveryWorker>()))
                .Named<IWorker>(Workers.FreeSpinRecovery)
                .InstancePerLifetimeScope();

            // Builds the chain used for the "Scatter" state: the trigger popup, then
            // Slot340ClearWinLinesWorker, then the win-box reset, handed to
            // CompositeSequenceWorker in that order.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"),
                    c.Resolve<Slot340ClearWinLinesWorker>(),
                    c.Resolve<Slot336BeginFreeSpinsWinBoxResetWorker>()
                ))
                .Named<IWorker>(Workers.BeginFreeSpinsResetWinBox)
                .InstancePerLifetimeScope();

            // State machine controllers
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ScatSymbolsCollection))
                .WithParameter(TypedParameter.From("ScatIcon"));

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ScatSymbolsCollectionEndOfFreeSpin))
                .WithParameter(TypedParameter.From("ScatIconCollectAll"));

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinRecovery))
                .WithParameter(TypedParameter.From("FreeSpinRecovery"));

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpins))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"));

            // The state string here is "Scatter", not the worker key, so the state name and the
            // sequence name (BeginFreeSpinsResetWinBox) differ on purpose.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginFreeSpinsResetWinBox))
                .WithParameter(TypedParameter.From("Scatter"));
        }

        /// <summary>
        /// Keys for named IWorker registrations, shared by the registrations above and the
        /// controllers that look them up. Changing a value here updates both ends, but not the
        /// literal "EndFreeSpins" written out in Load.
        /// </summary>
        private class Workers
        {
            public const string EndFreeSpins = "EndFreeSpins";
            public const string ScatSymbolsCollection = "ScatSymbolsCollection";
            public const string FreeSpinRecovery = "FreeSpinRecovery";
            public const string ScatSymbolsCollectionEndOfFreeSpin = "ScatSymbolsCollectionEndOfFreeSpin";
            public const string BeginFreeSpinsResetWinBox = "BeginFreeSpinsResetWinBox";
        }
    }

    public class Slot336JackpotModule : Autofac.Module
    {
        /// <summary>
        /// This value is passed unchanged to SocialJackpotPanelItemMaasModule when Load runs. The
        /// module does not check it, so null or empty goes through as given.
        /// </summary>
        private readonly string _socialJackpotDependencyConstant;

        public Slot336JackpotModule(string socialJackpotDependencyConstant)
        {
            _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            // Jackpot_1 to Jackpot_3 share the same settings: server data source, featured
            // structure and online updates.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Jackpot_1, JackpotDataSource.Server, JackpotItemStructureType.Featured, JackpotUpdateBehavior.Online));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Jackpot_2, JackpotDataSource.Server, JackpotItemStructureType.Featured, JackpotUpdateBehavior.Online));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Jackpot_3, JackpotDataSource.Server, JackpotItemStructureType.Featured, JackpotUpdateBehavior.Online));

            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // Registers the social jackpot item with the constant given to the constructor and a
            // fixed display title.
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(NamedJackpot.SocialJackpot, _socialJackpotDependencyConstant, JackpotItemStructureType.Featured, "Koi Trio Social Jackpot"));

            builder.RegisterModule<JackpotPopupCommonModule>();
            // One popup module is registered per tier, keyed "mini", "minor", "major" and "mega",
            // and each uses OnlyNext closing.
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.OnlyNext));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.OnlyNext));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.OnlyNext));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.OnlyNext));

            // Holds a single panel, keyed "Default", whose root node is "jackpot". Element node
            // names come from a pattern with one {0} slot, so a value of 2 in that slot gives
            // "jackpot_2".
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    ["Default"] = new JackpotPanelStructureSubConfig
                    {
                        RootJackpotPanel = "jackpot",
                        JackpotElementPattern = "jackpot_{0}"
                    }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();

            // Gives the node ids that the social jackpot integration looks up: the root node
            // "social_jp" and the text node that shows the player name.
            builder.Register(c =>
                new SocialJackpotIntegrationStructureConfig
                {
                    RootNodeId = "social_jp",
                    PlayerNameTextNodeId = "player_name_txt"
                }).As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();
        }
    }
}
