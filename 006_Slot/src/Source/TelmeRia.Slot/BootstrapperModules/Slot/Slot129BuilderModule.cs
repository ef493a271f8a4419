using System.Collections.Generic;
using Autofac;
using TelmeRia.Slot.Slot.Slot129.ProgressPanel;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot129's module: its builder repeats Slot140Builder's components, so it is 140's module but for the progress panel's
    /// view, 129's own (Slot129ProgressPanelView, of which 140's is made), with the same progression icons (guesses).
    /// </summary>
    public class Slot129BuilderModule : Slot140BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => new Slot129ProgressPanelView(c.Resolve<Slots.Common.IEventAggregator>(), Common.Icons.DragonKing, Common.Icons.MerpbeastKing)).InstancePerLifetimeScope();
            builder.Register(c => new Slot129ProgressPanel(c.Resolve<Slot129ProgressPanelView>(), new List<int> { Common.Icons.DragonKing }))
                .InstancePerLifetimeScope();
        }
    }
}
