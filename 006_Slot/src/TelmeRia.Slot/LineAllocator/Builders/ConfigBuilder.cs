using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Monosyne;
using Monosyne.Polyline;
using Monosyne.Scene.V3;
using TelmeRia.Slot.LineAllocator.Configs;

namespace TelmeRia.Slot.LineAllocator.Builders
{
    /// <summary>
    /// Lays out a slot's lines from its line config and the cell frames of its scene: a pay line runs through the middles
    /// of its cells, a cell's frame is the rectangle of its frame node, a reel's bounds take in all of its cells.
    /// </summary>
    public class ConfigBuilder
    {
        private readonly ContainerNode _scene;
        private readonly InputConfig _config;

        public ConfigBuilder(ContainerNode scene, InputConfig config)
        {
            _scene = scene;
            _config = config;
        }

        public LineModel Build()
        {
            var cells = new Rectangle[_config.ReelCount * _config.LineCount];
            var holder = string.IsNullOrEmpty(_config.LinesHolderID) ? _scene : _scene?.FindById<ContainerNode>(_config.LinesHolderID) ?? _scene;
            for (var position = 0; position < cells.Length; position++)
            {
                var frame = holder?.FindById<AbstractNode>(string.Format(_config.FrameIDPattern, position));
                cells[position] = frame?.BoundingRect ?? new Rectangle();
            }

            var lines = new List<PolylinePoints>();
            for (var index = 0; index < _config.Lines.Count; index++)
            {
                var color = index < _config.Colors.Count ? ParseColor(_config.Colors[index]) : Color.White;
                var rows = _config.Lines[index];
                lines.Add(new PolylinePoints(rows.Select((row, reel) => new PolylinePoint(Middle(cells[row * _config.ReelCount + reel]), color))));
            }

            var symbols = cells.Select(cell => Frame(cell.X, cell.Y, cell.X + cell.Width, cell.Y + cell.Height)).ToArray();

            var reels = new List<PolylinePoints>();
            for (var reel = 0; reel < _config.ReelCount; reel++)
            {
                var reelCells = Enumerable.Range(0, _config.LineCount).Select(line => cells[line * _config.ReelCount + reel]).ToList();
                reels.Add(Frame(reelCells.Min(c => c.X), reelCells.Min(c => c.Y), reelCells.Max(c => c.X + c.Width), reelCells.Max(c => c.Y + c.Height)));
            }

            return new LineModel(new PolylineSheet(lines.ToArray()), new PolylineSheet(symbols), new PolylineSheet(reels.ToArray()));
        }

        private static Vector2D Middle(Rectangle cell) => new Vector2D(cell.X + cell.Width / 2f, cell.Y + cell.Height / 2f);

        /// <summary>A closed rectangle, corner by corner, back to its first corner (slot 135's line model moves its
        /// middle reel's bounds by the points 0, 3 and 4).</summary>
        private static PolylinePoints Frame(float left, float top, float right, float bottom) =>
            new PolylinePoints(new[]
            {
                new PolylinePoint(new Vector2D(left, top)),
                new PolylinePoint(new Vector2D(right, top)),
                new PolylinePoint(new Vector2D(right, bottom)),
                new PolylinePoint(new Vector2D(left, bottom)),
                new PolylinePoint(new Vector2D(left, top))
            });

        private static Color ParseColor(string hex)
        {
            hex = (hex ?? string.Empty).TrimStart('#');
            if (hex.Length != 6 && hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
            {
                return Color.White;
            }

            return hex.Length == 6
                ? new Color((byte)(value >> 16), (byte)(value >> 8), (byte)value)
                : new Color((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
        }
    }
}
