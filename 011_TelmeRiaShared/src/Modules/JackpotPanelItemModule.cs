/*
 * Wires up one jackpot item in the container from three enum choices given to the constructor: how
 * the item is updated, how its control is built, and where its value comes from. The constructor
 * fills three lookup tables that map each supported enum value to one of a few private
 * registration methods, with many values sharing the same method. Load looks up each choice and
 * runs its method against the builder. Each method that registers anything registers concrete
 * classes under shared interfaces, and most pass this module's jackpot type as a typed constructor
 * parameter, so one module instance configures the item for one jackpot.
 */
using System;
using Autofac;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Counting;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Win;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Fake;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Factory;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module
{
    public class JackpotPanelItemModule: Autofac.Module
    {
        /// <summary>
        /// Passed to the registered controllers, factories and calculators through TypedParameter,
        /// which matches it to their constructor parameter of type NamedJackpot.
        /// </summary>
        private readonly NamedJackpot                               _jackpotType;
        private readonly JackpotItemStructureType                   _structureType;
        private readonly JackpotDataSource                          _dataSource;
        private readonly JackpotUpdateBehavior                      _updateBehaviorType;

        /// <summary>
        /// Tables from each enum value to its registration method. A value absent from its table is
        /// rejected in Load with an ArgumentException, so a new enum value also needs an entry here
        /// before it can be selected.
        /// </summary>
        private readonly IDictionary<JackpotItemStructureType, Action<ContainerBuilder>>    _structureRegistration;
        private readonly IDictionary<JackpotDataSource, Action<ContainerBuilder>>           _dataSourceRegistration;
        private readonly IDictionary<JackpotUpdateBehavior, Action<ContainerBuilder>>       _updateDataBehaviorRegistrations;

        /// <summary>
        /// Only the jackpot type is required. The defaults select the prize-pool progressive data
        /// source, the Default structure (which registers the counting factory) and regular
        /// updates.
        /// </summary>
        public JackpotPanelItemModule(
            NamedJackpot                jackpotType, 
            JackpotDataSource           dataSource                      = JackpotDataSource.ProgressiveWithPrizePools,
            JackpotItemStructureType    structureType                   = JackpotItemStructureType.Default,
            JackpotUpdateBehavior       updateBehaviorType              = JackpotUpdateBehavior.RegularUpdate)
        {
            _jackpotType                    = jackpotType;
            _dataSource                     = dataSource;
            _structureType                  = structureType;
            _updateBehaviorType             = updateBehaviorType;  

            // Entries bound to RegularUpdateBehaviorInfra register RegularJackpotItemController,
            // while those bound to FakeCountingUpdateBehaviorInfra register the fake counting
            // controller and its item controller. Custom is bound to a method that registers
            // nothing here. Keys must be distinct, since a repeated key would throw from the
            // initializer while the module is being constructed.
            _updateDataBehaviorRegistrations = new Dictionary<JackpotUpdateBehavior, Action<ContainerBuilder>>
            {
                { JackpotUpdateBehavior.RegularUpdate,      RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.FakeCounting,       FakeCountingUpdateBehaviorInfra         },
                { JackpotUpdateBehavior.Custom,             CustomUpdateBehaviorInfra               },
                { JackpotUpdateBehavior.OnSpinEnd,          RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.Default,            RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.SetTimer,           RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.IgnoreRepeatingUpdate, RegularUpdateBehaviorInfra           },
                { JackpotUpdateBehavior.Online,             RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.DelayIfPopupPlaying, RegularUpdateBehaviorInfra             },
                { JackpotUpdateBehavior.AtSpinEnd,          RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.SilentAnim,         FakeCountingUpdateBehaviorInfra         },
                { JackpotUpdateBehavior.ByWin,              RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.Incremental,        RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.DEFERRED,           FakeCountingUpdateBehaviorInfra         },
                { JackpotUpdateBehavior.IMMEDIATELY,        FakeCountingUpdateBehaviorInfra         },
                { JackpotUpdateBehavior.ServerOnly,         RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.Base,               RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.Instant,            RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.ON_EACH_FRAME,      RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.Min,                RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.Restore,            RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.Auto,               RegularUpdateBehaviorInfra              },
                { JackpotUpdateBehavior.ByPrizes,           RegularUpdateBehaviorInfra              },
                // slot 390's jackpots: counted up to the amount once it is accepted (guess)
                { JackpotUpdateBehavior.LerpOnAccept,       FakeCountingUpdateBehaviorInfra         },
                // slot 376's jackpots: updated as the others (guess)
                { JackpotUpdateBehavior.Throttle,           RegularUpdateBehaviorInfra              },
            };
            // Static, Displayless, SimpleWithPlayer and TextWithContainer register
            // TextJackpotControlFactory, and Custom and StandardJPT run a method that registers
            // nothing here. Every other value listed registers CountingJackpotControlFactory.
            _structureRegistration = new Dictionary<JackpotItemStructureType, Action<ContainerBuilder>>
            {
                { JackpotItemStructureType.Counting,        RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Base,            RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Static,          RegisterTextStructureInfra              },
                { JackpotItemStructureType.Custom,          RegisterCustomStructureInfra            },
                { JackpotItemStructureType.StandardJPT,     RegisterCustomStructureInfra            },
                { JackpotItemStructureType.JackpotComplex,  RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Fancy,           RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Full,            RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Combined,        RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Featured,        RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Displayless,     RegisterTextStructureInfra              },
                { JackpotItemStructureType.Display,         RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Default,         RegisterCountingStructureInfra          },
                { JackpotItemStructureType.WithStopState,   RegisterCountingStructureInfra          },
                { JackpotItemStructureType.MONEY,           RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Common,          RegisterCountingStructureInfra          },
                { JackpotItemStructureType.MultipleLabels,  RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Mini,            RegisterCountingStructureInfra          },
                { JackpotItemStructureType.SimpleWithPlayer, RegisterTextStructureInfra             },
                { JackpotItemStructureType.CasinoUnitAmounts, RegisterCountingStructureInfra        },
                { JackpotItemStructureType.ComplexItem,     RegisterCountingStructureInfra          },
                { JackpotItemStructureType.LINE_CONTAINERS_WITHOUT_CURRENCY, RegisterCountingStructureInfra },
                { JackpotItemStructureType.DEFAULT,         RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Split,           RegisterCountingStructureInfra          },
                { JackpotItemStructureType.LARGE,           RegisterCountingStructureInfra          },
                { JackpotItemStructureType.LabelAndFlashNodes, RegisterCountingStructureInfra       },
                { JackpotItemStructureType.NumericTextAndPlayerName, RegisterCountingStructureInfra },
                { JackpotItemStructureType.CASINO_TIED,     RegisterCountingStructureInfra          },
                { JackpotItemStructureType.Integrated,      RegisterCountingStructureInfra          },
                { JackpotItemStructureType.SingleNumberItem, RegisterCountingStructureInfra         },
                // slot 376's social jackpot: its counting amount beside its icon (guess)
                { JackpotItemStructureType.WithResourceIcon, RegisterCountingStructureInfra         },
                // slot 400's jackpots: the panel's counting amounts (guess)
                { JackpotItemStructureType.Copy,            RegisterCountingStructureInfra          },
                // slot 384's social jackpot: its amount as a text in its container (guess)
                { JackpotItemStructureType.TextWithContainer, RegisterTextStructureInfra            },
                { JackpotItemStructureType.Structure,       RegisterCountingStructureInfra          },
                // 383's social jackpot: its one value counted (guess)
                { JackpotItemStructureType.OriginalWithOneValue, RegisterCountingStructureInfra     },
            };
            // Only ProgressiveWithPrizePools registers the bet progressive calculator together
            // with a win items provider. PaytableIcons, Reels and Local register the paytable icon
            // calculator, and Custom, LocalControlled, MONEY, FromPanelController, StaticFile,
            // REGULAR and DATA run a method that registers nothing here. Every other value listed
            // registers the feature message calculator.
            _dataSourceRegistration = new Dictionary<JackpotDataSource, Action<ContainerBuilder>>
            {
                { JackpotDataSource.ProgressiveWithPrizePools,         RegisterProgressiveWithPrizePoolsSourceInfra },
                { JackpotDataSource.FeatureMessage,                    RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.PaytableIcons,                     RegisterPaytableIconsSourceInfra        },
                { JackpotDataSource.Custom,                            RegisterCustomSourceInfra               },      
                { JackpotDataSource.LocalControlled,                   RegisterCustomSourceInfra               },
                { JackpotDataSource.Server,                            RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.Persistent,                        RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.MaasApi,                           RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.SlotEvent,                         RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.FullQueueWithRepeatIgnoring,       RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.Standard,                          RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.MONEY,                             RegisterCustomSourceInfra               },
                { JackpotDataSource.Balance,                           RegisterFeatureMessageSourceInfra       },
                // slot 400's jackpots, valued from the paytable's jackpot icons, and slot 390's, from the feature message (guesses)
                { JackpotDataSource.Reels,                             RegisterPaytableIconsSourceInfra        },
                { JackpotDataSource.Simple,                            RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.FromPanelController,               RegisterCustomSourceInfra               },
                { JackpotDataSource.StaticFile,                        RegisterCustomSourceInfra               },
                { JackpotDataSource.Local,                             RegisterPaytableIconsSourceInfra        },
                { JackpotDataSource.REGULAR,                           RegisterCustomSourceInfra               },
                { JackpotDataSource.Fs,                                RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.DATA,                              RegisterCustomSourceInfra               },
                { JackpotDataSource.Instance,                          RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.SlotInGameMultipleJP,              RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.RuntimeData,                       RegisterFeatureMessageSourceInfra       },
                { JackpotDataSource.Integration,                       RegisterFeatureMessageSourceInfra       },
                // slot 376's jackpots, valued from the feature message as the other Maas machines' (guess)
                { JackpotDataSource.InCash,                            RegisterFeatureMessageSourceInfra       },
            };
        }

        /// <summary>
        /// If several instances of this module, one per jackpot, are loaded into one builder, each
        /// registers the same interfaces again, and Autofac resolves the most recent registration
        /// when a single instance of a service is requested.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // The three steps register different services (item controller, control factory, data
            // calculator), so none overrides another whatever their order. An unsupported value
            // throws and stops the steps that follow it from registering anything.
            RegisterElementBehavior         (builder, _updateBehaviorType);
            RegisterElementStructure        (builder, _structureType);
            RegisterElementDataSource       (builder, _dataSource);
        }

        #region SOURCE
        /// <summary>
        /// Checking first turns an unknown enum value into an ArgumentException that names it,
        /// instead of a bare KeyNotFoundException from the indexer.
        /// </summary>
        private void RegisterElementStructure(ContainerBuilder builder, JackpotItemStructureType type)
        {
            if (!_structureRegistration.ContainsKey(type))
            {
                throw new ArgumentException($"{type} structure type is not supported by common module. Please ensure that particular structure type should be supported by this common module.");
            }

            _structureRegistration[type]            .Invoke(builder);
        }
        /// <summary>
        /// Same guard over the data source table; the exception message carries the unsupported
        /// value's name.
        /// </summary>
        private void RegisterElementDataSource(ContainerBuilder builder, JackpotDataSource type)
        {
            if (!_dataSourceRegistration.ContainsKey(type))
            {
                throw new ArgumentException($"{type} data source is not supported by common module. Please ensure that particular data source type should be supported by this common module.");
            }

            _dataSourceRegistration[type]           .Invoke(builder);
        }
        private void RegisterElementBehavior(ContainerBuilder builder, JackpotUpdateBehavior type)
        {
            if (!_updateDataBehaviorRegistrations.ContainsKey(type))
            {
                throw new ArgumentException($"{type} behavior is not supported by common module. Please ensure that particular data source type should be supported by this common module.");
            }

            _updateDataBehaviorRegistrations[type]  .Invoke(builder);
        }

        /// <summary>
        /// The regular controller is the only IJackpotItemController this method registers. It is
        /// kept once per lifetime scope and built with this module's jackpot type, and the rest of
        /// its constructor is resolved from the container.
        /// </summary>
        private void RegularUpdateBehaviorInfra(ContainerBuilder builder)
        {
            builder.RegisterType<RegularJackpotItemController>()
                .WithParameter(TypedParameter.From(_jackpotType))
                .InstancePerLifetimeScope().As<IJackpotItemController>();
        }
        /// <summary>
        /// One registration exposes FakeCountingController under two interfaces, so within a
        /// lifetime scope IFakeCountingController and IFakeCountingObserver resolve to the same
        /// object and share its state. Unlike the item controller below, it gets no jackpot type
        /// parameter.
        /// </summary>
        private void FakeCountingUpdateBehaviorInfra(ContainerBuilder builder)
        {
            builder.RegisterType<FakeCountingController>()
                .InstancePerLifetimeScope()
                .As<IFakeCountingController>()
                .As<IFakeCountingObserver>();

            // For the fake counting behaviors, this controller is the registered
            // IJackpotItemController, in place of the regular one.
            builder.RegisterType<FakeCountingJackpotItemController>()
                .WithParameter(TypedParameter.From(_jackpotType))
                .InstancePerLifetimeScope().As<IJackpotItemController>();
        }
        private void CustomUpdateBehaviorInfra(ContainerBuilder builder)
        {

        }

        /// <summary>
        /// Binds IJackpotControlFactory to the text factory, whose CreateControl builds one static
        /// text control per configured panel.
        /// </summary>
        private void RegisterTextStructureInfra(ContainerBuilder builder)
        {
            builder.RegisterType<TextJackpotControlFactory>()
                .WithParameter(TypedParameter.From(_jackpotType))
                .As<IJackpotControlFactory>()
                .InstancePerLifetimeScope();
        }
        /// <summary>
        /// Binds IJackpotControlFactory to the counting factory. Its constructor also needs the
        /// counting UI elements provider, the line cells builder and the frame pulse, which Autofac
        /// resolves from the container.
        /// </summary>
        private void RegisterCountingStructureInfra(ContainerBuilder builder)
        {
            builder.RegisterType<CountingJackpotControlFactory>()
                .WithParameter(TypedParameter.From(_jackpotType))
                .As<IJackpotControlFactory>()
                .InstancePerLifetimeScope();
        }
        private void RegisterCustomStructureInfra(ContainerBuilder builder)
        {

        }

        /// <summary>
        /// The bet progressive calculator is bound to this jackpot. The win items provider is
        /// registered without the jackpot parameter, so within a lifetime scope it has a single
        /// instance.
        /// </summary>
        private void RegisterProgressiveWithPrizePoolsSourceInfra(ContainerBuilder builder)
        {
            builder.RegisterType<BetProgressiveJackpotElementDataCalculator>()
                .WithParameter(TypedParameter.From(_jackpotType))
                .As<IJackpotElementDataCalculator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ProgressiveStatesJackpotWinItemsProvider>()
                .As<IJackpotWinItemsProvider>()
                .InstancePerLifetimeScope();
        }
        /// <summary>
        /// Feature message sources register only the element data calculator, with no win items
        /// provider.
        /// </summary>
        private void RegisterFeatureMessageSourceInfra(ContainerBuilder builder)
        {
            builder.RegisterType<FeatureMessageJackpotElementDataCalculator>()
                .WithParameter(TypedParameter.From(_jackpotType))
                .As<IJackpotElementDataCalculator>()
                .InstancePerLifetimeScope();
        }
        /// <summary>
        /// Paytable icon sources register only their element data calculator, bound to this
        /// jackpot.
        /// </summary>
        private void RegisterPaytableIconsSourceInfra(ContainerBuilder builder)
        {
            builder.RegisterType<PaytableIconsJackpotElementDataCalculator>()
                .WithParameter(TypedParameter.From(_jackpotType))
                .As<IJackpotElementDataCalculator>()
                .InstancePerLifetimeScope();
        }
        private void RegisterCustomSourceInfra(ContainerBuilder builder)
        {

        }
        #endregion SOURCE
    }
}
