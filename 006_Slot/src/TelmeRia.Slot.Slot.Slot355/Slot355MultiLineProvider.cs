/*
 * Builds a line model for each engine. Each model uses that engine's own resource convention from
 * the given params, and every model reads its lines from the same fixed file.
 */
using System.Collections.Generic;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.LineAllocator.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot355
{
    internal class Slot355MultiLineProvider : MultiLineProvider
    {
        private const string LinesFile = "slot/lines.json";

        private readonly IReadOnlyList<IGraphicsSlotParams> _params;

        /// <summary>
        /// The base provider is given one slot per params entry, so engine indexes run from 0 to
        /// Count - 1.
        /// </summary>
        public Slot355MultiLineProvider(IReadOnlyList<IGraphicsSlotParams> parameters) : base(parameters.Count)
        {
            _params = parameters;
        }

        protected override ILineModel CreateLineModel(int engineIndex, ContainerNode scene,
            IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
        {
            // The resourceConvention argument is ignored in favour of the convention stored in the
            // engine's params.
            return base.CreateLineModel(engineIndex, scene, resourceFactory, _params[engineIndex].ResourceConvention);
        }

        protected override InputConfig CreateInputConfig(int engineIndex, IResourceFactory resourceFactory, string fileName)
        {
            // The fileName argument is ignored. Every engine reads its lines from LinesFile.
            return base.CreateInputConfig(engineIndex, resourceFactory, LinesFile);
        }
    }
}
