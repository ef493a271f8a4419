/*
 * Builds one line model per graphics parameter set, with one entry per engine index. Each engine
 * uses its own resource naming convention and the shared lines file. The line holder and frame ids
 * are made distinct by appending the engine index.
 */
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.LineAllocator.Configs;
using TelmeRia.Slot.SlotCommon;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot280.Lines
{
	internal class Slot280MultiLineProvider : MultiLineProvider
	{
		private readonly IReadOnlyList<IGraphicsSlotParams> _params;

		private const string LinesFile = "slot/lines.json";
		private const string LinesHolderTemplate = "lines_holder_{0}";
		private const string FrameIdTemplate = "slot_{0}_{1}";
		
		public Slot280MultiLineProvider(IReadOnlyList<IGraphicsSlotParams> parameters)
			:base(parameters.Count)
		{
			_params = parameters;
		}

		protected override ILineModel CreateLineModel(int engineIndex, ContainerNode scene, IResourceFactory resourceFactory,
			IResourceNameConvention resourceConvention)
		{
			// The convention passed in is ignored in favour of the engine's own, so _params must
			// have an entry for every engine index.
			return base.CreateLineModel(engineIndex, scene, resourceFactory, _params[engineIndex].ResourceConvention);
		}

		protected override InputConfig CreateInputConfig(int engineIndex, IResourceFactory resourceFactory, string fileName)
		{
			// Every engine loads slot/lines.json whatever fileName is passed.
			var result = base.CreateInputConfig(engineIndex, resourceFactory, LinesFile);
			result.LinesHolderID = string.Format(LinesHolderTemplate, engineIndex);
			// The first placeholder is filled with the literal "{0}" so it survives; for engine 2
			// the pattern becomes "slot_{0}_2", and the holder id becomes "lines_holder_2".
			result.FrameIDPattern = string.Format(FrameIdTemplate, "{0}", engineIndex);

			return result;
		}
	}
}
