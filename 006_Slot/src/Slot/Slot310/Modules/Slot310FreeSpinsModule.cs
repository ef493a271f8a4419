/*
 * Wires the slot's free-spins feature into Autofac. It pulls in the shared free-spin popup
 * modules, swaps in its own end popup, and registers the counter, win box, win-line, jackpot and
 * switcher pieces, most of them as one instance per lifetime scope. Four controllers share the
 * IConnectibleSceneController service. The scene loading controller is registered twice under two
 * names, and each copy is paired with the scene holder registered under the same name.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.End;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.ConnectibleScene;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Nudging;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Popup;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Switcher;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.WinBox;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Jackpot;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;

namespace TelmeRia.Slot.Slot.Slot310.Modules
{
    public class Slot310FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();

            // Registered only as the base popup type, so a request for
            // MultipleStatesFreeSpinsEndPopupController yields this subclass, and it takes
            // precedence over any earlier registration of that service from the modules above.
            builder.RegisterType<Slot310FreeSpinsEndPopupController>()
                .As<MultipleStatesFreeSpinsEndPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot310NudgingDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot290CounterController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot310FreeSpinCounterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot310FreeSpinsWinPanelAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot310FreeSpinsFromChestController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot310SlotSwitcherInitComponent>()
                .InstancePerLifetimeScope();

            // AsSelf plus the interface makes the concrete switcher and IMultiModeSlotSwitcher
            // resolve to the same instance within a scope.
            builder.RegisterType<Slot310SlotSwitcher>()
                .AsSelf()
                .As<IMultiModeSlotSwitcher>()
                .InstancePerLifetimeScope();

            // With four registrations of IConnectibleSceneController, resolving IEnumerable of it
            // yields all four, while resolving a single one returns the last registered,
            // Slot310Counter.
            builder.RegisterType<Slot310ConnectibleSceneJackpotController>()
                .As<IConnectibleSceneController>()
                .InstancePerLifetimeScope();

            // Listing As without AsSelf means this type resolves only through its two interfaces,
            // not by its concrete class.
            builder.RegisterType<Slot310WinLineActionController>()
                .InstancePerLifetimeScope()
                .As<IConnectibleSceneController>()
                .As<ISlot310WinLineActionController>();
                
            builder.RegisterType<Slot310FreeSpinsWinBoxController>()
                .InstancePerLifetimeScope()
                .As<IConnectibleSceneController>()
                .As<ISlot310FreeSpinsWinBoxController>();
                
            // Requests for ISlot290Counter get this class, which is registered separately from the
            // Slot290CounterController above.
            builder.RegisterType<Slot310Counter>()
                .InstancePerLifetimeScope()
                .As<IConnectibleSceneController>()
                .As<ISlot290Counter>();

            // Because it is named, this registration resolves only by the name HereBeMonsters; it
            // passes 1 to the int constructor parameter and the scene holder registered under the
            // same name.
            builder.RegisterType<Slot310FreeSpinsSceneLoadingController>()
                .WithParameter(TypedParameter.From<int>(1))
                .InstancePerLifetimeScope()
                .Named<Slot310FreeSpinsSceneLoadingController>("HereBeMonsters")
                .WithParameter(ResolvedParameter.ForNamed<Slot310SceneControlHolder>("HereBeMonsters"));

            // The holder is built by hand from the scene provider and the names slot_1 and
            // asset_holder; the SkullCrossbones holder differs only in using slot_2.
            builder
                .Register(c =>
                    new Slot310SceneControlHolder
                        (c.Resolve<ISlotSceneProvider>(),
                            new string[] { "slot_1", "asset_holder" }
                        )
                ).InstancePerLifetimeScope()
                .Named<Slot310SceneControlHolder>("HereBeMonsters");

            // This follows the same pattern under SkullCrossbones with 2, and each name keeps its
            // own instance per scope.
            builder.RegisterType<Slot310FreeSpinsSceneLoadingController>()
                .WithParameter(TypedParameter.From<int>(2))
                .InstancePerLifetimeScope()
                .Named<Slot310FreeSpinsSceneLoadingController>("SkullCrossbones")
                .WithParameter(ResolvedParameter.ForNamed<Slot310SceneControlHolder>("SkullCrossbones"));

            builder
                .Register(c =>
                    new Slot310SceneControlHolder
                        (c.Resolve<ISlotSceneProvider>(),
                            new string[] { "slot_2", "asset_holder" }
                        )
                ).InstancePerLifetimeScope()
                .Named<Slot310SceneControlHolder>("SkullCrossbones");
        }
    }
}
