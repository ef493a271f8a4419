/*
 * Game parameters that turn on the global provider factory and supply a separated resource naming
 * convention.
 */
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot311
{
    public class Slot311Params : DefaultGraphicsSlotParams
    {
        public Slot311Params()
        {
            UseGlobalProviderFactory = true;
        }
        
        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }
    }
}
