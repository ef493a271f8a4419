/*
 * Supplies per-engine line models and line input configs for Slot315. It uses each engine's own
 * resource convention and one shared lines file for every engine.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot315.Config;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Slot.Slot.Slot315.ExtendedReel
{
    internal class Slot315MultiLineProvider : MultiLineProvider
    {
        private const string LinesFile = "slot/lines.json";
        const string FrameIdTemplate = "slot_{0}_{1}";

        private readonly IReadOnlyList<IGraphicsSlotParams> _params;
        private readonly Slot315EnginesConfig _config;

        public Slot315MultiLineProvider(IReadOnlyList<IGraphicsSlotParams> parameters, Slot315EnginesConfig config) : base(parameters.Count)
        {
            _params = parameters;
            _config = config;
        }

        /// <summary>
        /// The passed resourceConvention is ignored; the graphics params at engineIndex supply the
        /// convention instead. The params list must therefore hold an entry for every engine.
        /// </summary>
        protected override TelmeRia.Core.Lines.ILineModel CreateLineModel(int engineIndex, ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
        {
            return base.CreateLineModel(engineIndex, scene, resourceFactory, _params[engineIndex].ResourceConvention);
        }

        protected override TelmeRia.Slot.LineAllocator.Configs.InputConfig CreateInputConfig(int engineIndex, IResourceFactory resourceFactory, string fileName)
        {
            // The fileName argument is ignored, and LinesFile is read for every engine.
            var config = base.CreateInputConfig(engineIndex, resourceFactory, LinesFile);

            if (engineIndex == _config.ExtendedReelEngineId)
            {
                engineIndex = _config.ExtendedLinesEngineId;
            }
            
            // Only the second placeholder is filled, and {0} is written back as text for later
            // formatting. For example, engine 0 gives slot_{0}_0, while the extended engine 1 with
            // the default config gives slot_{0}_4.
            config.FrameIDPattern = string.Format(FrameIdTemplate, "{0}", engineIndex);

            return config;
        }
    }
}
