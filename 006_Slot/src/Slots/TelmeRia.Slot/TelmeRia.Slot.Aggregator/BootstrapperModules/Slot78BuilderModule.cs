/*
 * Configures the container for a slot game on the common state machine module. It registers
 * Slot78FooterWithMultiplierComponent as the footer, graphics parameters with four lines, a wild
 * activator for icons 2 and 3, and the start animation. It also adds an expanding wild action plan
 * builder, a draw order component and the centering layout.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot78;
using System.Collections.Generic;
using ReelsEngine;
using XLog.Log4Net;
using Slots.Common;
using Monosyne;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ExtraWin;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Popups.ReSpins;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot74.Animation;
using TelmeRia.Slot.Slot.Slot74.StartPopup;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot78BuilderModule : CommonGameStateMachineBuilderModule
    {
        #region Overrides of Module

        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<Slot78FooterWithMultiplierComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            // Only LineCount and WildEnumerator are set; other properties keep whatever defaults
            // DefaultGraphicsSlotParams gives them.
            builder.Register(c => new DefaultGraphicsSlotParams
            {
                LineCount = 4,
                WildEnumerator = new FullReelWildEnumerator(4),
            }).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // Unlike the other registrations, this one sets no lifetime, so Autofac's default
            // applies and each resolution builds a new activator. It is registered only under its
            // own type.
            builder.Register(c =>
                    new CommonWildActivatorComponent(
                        5,
                        new []
                        {
                            new IconDescr(2, 1),
                            new IconDescr(3, 1),
                        },
                        c.Resolve<IDispatcher>()));
            builder.Register(c => new StartSlotAnimationComponent(
                c.Resolve<ITouchAreaProvider>(),
                c.Resolve<IEventAggregator>(),
                c.Resolve<IDispatcher>(),
                "sound")).InstancePerLifetimeScope();
            // Registered only as this closed generic type, so only requests for exactly this type
            // receive it.
            builder.RegisterType<BaseActionPlanBuilderComponent<ExpandingWildActionPlanBuilder>>().InstancePerLifetimeScope();
            builder.Register(c => new Slot78IconsDrawOrderComponent(new List<int>{5})).InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
        }

        #endregion
    }
}
