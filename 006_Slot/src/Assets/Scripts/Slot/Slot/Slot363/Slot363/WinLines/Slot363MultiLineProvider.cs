/*
 * Creates the win-line model for each engine. It returns null for engine index 8 and otherwise
 * delegates to the base using that engine's own resource naming convention. The base is sized by
 * the number of parameter sets.
 */
using System.Collections.Generic;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot363.WinLines
{
    public class Slot363MultiLineProvider : MultiLineProvider
    {
        private const int LastEngineIndex = 8;

        private readonly IReadOnlyList<IGraphicsSlotParams> _params;
        
        public Slot363MultiLineProvider(IReadOnlyList<IGraphicsSlotParams> parameters)
            : base(parameters.Count)
        {
            _params = parameters;
        }
        
        protected override ILineModel CreateLineModel(int engineIndex, ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
        {
            if (engineIndex == LastEngineIndex)
            {
                return null;
            }
            
            // The resourceConvention argument is ignored in favour of _params[engineIndex], so the
            // parameters must hold an entry for each index requested.
            return base.CreateLineModel(engineIndex, scene, resourceFactory, _params[engineIndex].ResourceConvention);
        }
    }
}
