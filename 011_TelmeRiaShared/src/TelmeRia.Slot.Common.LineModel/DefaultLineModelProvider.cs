/*
 * Builds the line model used to draw paylines from scene and resource data. Create first measures
 * the line width from a scene node, then tries a JSON line config file. When that file cannot be
 * opened, it loads three polyline sheets instead: lines, symbol bounds and reel bounds. Both paths
 * end in the virtual CreateModel, which subclasses override to choose the concrete model type
 * while keeping all the loading steps.
 */
using System.IO;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.LineAllocator.Builders;
using TelmeRia.Slot.LineAllocator.Configs;
using Monosyne;
using Monosyne.Polyline;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Common.LineModel
{
    using LineModel = TelmeRia.Slot.LineAllocator.Builders.LineModel;

    public class DefaultLineModelProvider : ILineModelProvider
    {
        public virtual ILineModel Create(ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
        {
            int lineWidth = GetLineWidth(scene, resourceConvention.LinesWidthName);
            LineModel lineModel = CreateLineModelFromLineConfig(scene, resourceFactory, resourceConvention.LineConfigFile, lineWidth);

            // When the config gave no model, the three polyline sheets are loaded by their
            // convention names instead.
            if (lineModel != null)
            {
                return CreateModel(lineModel.LinesData, lineModel.SymbolsData, lineModel.ReelsData, lineWidth);
            }

            var lineData = resourceFactory.Load<PolylineSheet>(resourceConvention.LineFile);
            var symbolBounds = resourceFactory.Load<PolylineSheet>(resourceConvention.FrameLineFile);
            var reelBounds = resourceFactory.Load<PolylineSheet>(resourceConvention.ReelBoundFileName);

            return CreateModel(lineData, symbolBounds, reelBounds, lineWidth);
        }

        // Load lines configuration from the line config file. Create line model from this file
        protected LineModel CreateLineModelFromLineConfig(ContainerNode scene, IResourceFactory resourceFactory, string fileName, int lineWidth)
        {
            // OpenStream may return null, and a using block accepts a null resource, so the null
            // check inside runs before any read.
            using (Stream json = resourceFactory.OpenStream(fileName))
            {
                if (json == null)
                {
                    return null;
                }

                using (var reader = new StreamReader(json))
                {
                    string jsonString = reader.ReadToEnd();
                    // The as cast gives null instead of throwing when the deserialized result is
                    // not an InputConfig.
                    var lineModelInputConfig = JsonConvert.DeserializeObject(jsonString, typeof(InputConfig)) as InputConfig;
                    var builder = new ConfigBuilder(scene, lineModelInputConfig);
                    return builder.Build();
                }
            }
        }

        protected int GetLineWidth(ContainerNode scene, string name)
        {
            AbstractNode linesNode = scene.FindById<AbstractNode>(name);
            const int defaultLineWidth = 8;
            int lineWidth = defaultLineWidth;

            // Falls back to 8 when the node is missing or has zero width, so a width of 0 never
            // reaches the model.
            if (linesNode != null && linesNode.BoundingRect.Width != 0)
            {
                lineWidth = linesNode.BoundingRect.Width;
            }

            return lineWidth;
        }

        protected virtual ILineModel CreateModel(PolylineSheet lines, PolylineSheet symbolBounds,
            PolylineSheet reelBounds, int lineWidth)
        {
            return new DefaultLineModel(lines, symbolBounds, reelBounds, lineWidth);
        }
    }
}
