using System.Collections.Generic;
using Monosyne.Scene.V3;
using TelmeRia.Core.Lines;

namespace TelmeRia.Core.ReelsSceneObjects
{
    /// <summary>Draws lines over the reels: the lines in DrawableLines are the ones shown.</summary>
    public interface IReelsLinesObject
    {
        ContainerNode Node { get; }
        List<ColoringLine> DrawableLines { get; }
    }

    /// <summary>The lines objects of a slot with several reel engines, one per engine.</summary>
    public interface IMultiEngineReelsLinesObject
    {
        IList<IReelsLinesObject> MultiLinesRenderObjects { get; }
    }

    public class ReelsLinesObject : IReelsLinesObject
    {
        public ReelsLinesObject(ContainerNode node = null) { Node = node ?? new ContainerNode("lines"); }
        public ContainerNode Node { get; }
        public List<ColoringLine> DrawableLines { get; } = new List<ColoringLine>();
    }

    public class MultiEngineReelsLinesObject : IMultiEngineReelsLinesObject
    {
        public MultiEngineReelsLinesObject(IEnumerable<IReelsLinesObject> linesObjects) { MultiLinesRenderObjects = new List<IReelsLinesObject>(linesObjects); }
        public IList<IReelsLinesObject> MultiLinesRenderObjects { get; }
    }
}
