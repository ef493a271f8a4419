/*
 * Wires the Slot408 free-spins popups. It pulls in the common free-spin popup module and then adds
 * separate start, retrigger, end-with-win and end-without-win popup modules, each with its own
 * closing structure. It also maps the FreeSpinAnimationComponent service to a multi-engine
 * implementation.
 */
using Autofac;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Slot.Slot384.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot408.Module
{
    public class Slot408FreeSpinsModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.AnimationCompletionOnCloseButtonPress));
            // The retrigger popup is the only one that closes on logo animation completion; the
            // other three close on animation completion after the close button is pressed.
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.LogoAnimationCompletion));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.AnimationCompletionOnCloseButtonPress));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.AnimationCompletionOnCloseButtonPress));

            // Anything resolving FreeSpinAnimationComponent in this scope gets the multi-engine
            // subclass, shared per lifetime scope.
            builder.RegisterType<Slot384MultiEngineFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
