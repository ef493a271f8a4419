using System.Collections.Generic;
using Monosyne;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using TelmeRia.Core.Lines;

namespace TelmeRia.Core.ReelsSceneObjects
{
    /// <summary>
    /// The scene node of the win lines: it holds the lines to draw over the reels (each a polyline in its colour) and
    /// the texture they are drawn with.
    /// </summary>
    public class LinesSceneObject : ContainerNode, IReelsLinesObject
    {
        public LinesSceneObject(Game game) : base("lines")
        {
            Game = game;
        }

        public Texture2D Texture { get; set; }

        public ContainerNode Node => this;

        public List<ColoringLine> DrawableLines { get; } = new List<ColoringLine>();
    }
}
