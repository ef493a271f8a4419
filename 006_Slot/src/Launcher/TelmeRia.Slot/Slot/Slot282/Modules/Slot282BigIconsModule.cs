/*
 * Registers this slot's stacked-icon pieces in Autofac: the shared big-icon module, a super-stack
 * detector built from the stacked-icons config, a big-icon holder and this slot's icon factory,
 * each shared within one lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Components.BigIcon.Module;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Regular;
using TelmeRia.Slot.Common.SuperStack;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Factory;
using TelmeRia.Slot.Slot.Slot282.StackedIcons;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot282.Modules
{
    public class Slot282BigIconsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterModule<BigIconModule>();

            // The config is resolved three times; minimum stack size and slot size are converted
            // to Monosyne sizes before the detector is built.
            builder.Register(c => new ViewReelsSuperStackDetector(c.Resolve<ISlot282StackedIconsConfig>().MinimumStackSize.ToMonosyneSize(),
                    c.Resolve<ISlot282StackedIconsConfig>().SlotSize.ToMonosyneSize(), c.Resolve<ISlot282StackedIconsConfig>().WildIcons))
                .As<ISuperStackProvider>().InstancePerLifetimeScope();

            // The holder is given "stack_anim_pos" as its string constructor argument.
            builder.RegisterType<BigIconHolder>().WithParameter(TypedParameter.From("stack_anim_pos")).InstancePerLifetimeScope();
            builder.RegisterType<Slot282StackedIconFactory>().As<IBigIconControlFactory>().InstancePerLifetimeScope();
        }
    }
}
