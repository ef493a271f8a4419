/*
 * Builds one line model per reel engine, each from resources named by the convention's names
 * formatted with the engine index. An engine's model comes from its JSON line config when that
 * opens and builds. Otherwise it comes from three polyline sheets: the lines, the symbol frames
 * and the reel bounds.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.LineAllocator.Builders;
using TelmeRia.Slot.LineAllocator.Configs;
using Monosyne;
using Monosyne.Components;
using Monosyne.Polyline;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Common.LineModel
{
    using LineModel = TelmeRia.Slot.LineAllocator.Builders.LineModel;

    public class MultiLineProvider : DefaultLineModelProvider
    {
        private readonly int _enginesCount;

        public MultiLineProvider(int enginesCount)
        {
            _enginesCount = enginesCount;
        }

        /// <summary>
        /// The single-model entry yields null; the per-engine models are made only by
        /// CreateMultiline.
        /// </summary>
        public override ILineModel Create(ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
        {
            return null;
        }

        public ReadOnlyCollection<ILineModel> CreateMultiline(ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
        {
            // The result is indexed by engine, from 0 to enginesCount - 1, and is handed out
            // read-only.
            var result = new List<ILineModel>(_enginesCount);

            for (int i = 0; i < _enginesCount; ++i)
            {
                ILineModel lineModel = CreateLineModel(i, scene, resourceFactory, resourceConvention);
                result.Add(lineModel);
            }

            return new ReadOnlyCollection<ILineModel>(result);
        }

        protected virtual ILineModel CreateLineModel(int engineIndex, ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
        {
            // Each convention name is used as a format string whose {0} takes the engine index, so
            // each engine reads its own width, config and sheets.
            int lineWidth = GetLineWidth(scene, string.Format(resourceConvention.LinesWidthName, engineIndex));
            LineModel lineModel = CreateMultiLineModelFromLineConfig(engineIndex, scene,
                resourceFactory, string.Format(resourceConvention.LineConfigFile, engineIndex), lineWidth);

            // A model built from the config wins; the polyline sheets are loaded only when that
            // model is null.
            if (lineModel != null)
            {
                return CreateModel(lineModel.LinesData, lineModel.SymbolsData, lineModel.ReelsData, lineWidth);
            }

            var lineData = resourceFactory.Load<PolylineSheet>(string.Format(resourceConvention.LineFile, engineIndex));
            var symbolBounds = resourceFactory.Load<PolylineSheet>(string.Format(resourceConvention.FrameLineFile, engineIndex));
            var reelBounds = resourceFactory.Load<PolylineSheet>(string.Format(resourceConvention.ReelBoundFileName, engineIndex));

            return CreateModel(lineData, symbolBounds, reelBounds, lineWidth);
        }

        private LineModel CreateMultiLineModelFromLineConfig(int engineIndex, GameComponent scene, IResourceFactory resourceFactory, string fileName, int lineWidth)
        {
            InputConfig lineModelInputConfig = CreateInputConfig(engineIndex, resourceFactory, fileName);

            // No config for this engine means no model, and the caller falls back to the polyline
            // sheets.
            if (lineModelInputConfig == null)
            {
                return null;
            }

            var builder = new ConfigBuilder(scene as ContainerNode, lineModelInputConfig);
            return builder.Build();
        }

        protected virtual InputConfig CreateInputConfig(int engineIndex, IResourceFactory resourceFactory, string fileName)
        {
            using (Stream json = resourceFactory.OpenStream(fileName))
            {
                // A missing stream gives null, as does JSON that does not deserialize to an
                // InputConfig.
                return json == null ? null : JsonConvert.DeserializeObject(new StreamReader(json).ReadToEnd(), typeof(InputConfig)) as InputConfig;
            }
        }
    }
}
