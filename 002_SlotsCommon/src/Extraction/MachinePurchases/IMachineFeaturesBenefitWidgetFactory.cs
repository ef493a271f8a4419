/*
 * Asynchronously builds a widget controller on the given canvas node from a list of machine
 * feature benefit infos.
 */
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.MachinePurchase
{
    public interface IMachineFeaturesBenefitWidgetFactory
    {
        Task<IMachineFeatureWidgetController> CreateWidgetControllerAsync(
            ContainerNode canvas, IList<MachineFeatureBenefitInfoBase> benefits);
    }
}
