/*
 * Reuses Slot171BuilderModule's container setup unchanged except that SubGameId reports 186.
 */
using Autofac;


namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot186BuilderModule : Slot171BuilderModule
    {
        protected override int SubGameId => 186;

        public Slot186BuilderModule()
        {
        }
    }
}
