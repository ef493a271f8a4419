using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Slots.Common.Screen;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Components.StickyIcons
{
    /// <summary>
    /// Sticks icons over a respins grid made of one-line reel engines, one <see cref="DefaultStickyIconsReelController"/>
    /// each, given grid by grid and line by line (as the switcher configs order the engines). A position (reel, line)
    /// of the grids side by side goes to the controller of its grid (reel / reel count) and line.
    /// </summary>
    public class DefaultStickyIconsCompositeReelController : IStickyIconController
    {
        private readonly IList<DefaultStickyIconsReelController> _controllers;

        public DefaultStickyIconsCompositeReelController(IEnumerable<DefaultStickyIconsReelController> controllers)
        {
            _controllers = controllers.ToList();
        }

        public IList<Point> ExistingPositions => _controllers.SelectMany(c => c.ExistingPositions).ToList();

        public DefaultStickyIconsReelController GetController(int engineIndex)
        {
            return _controllers.First(c => c.EngineIndex == engineIndex);
        }

        public T GetIcon<T>(Point point) where T : UiControl, IMovableIcon
        {
            return GetController(point).GetIcon<T>(point);
        }

        public IList<T> GetIcons<T>() where T : UiControl, IMovableIcon
        {
            return _controllers.SelectMany(c => c.GetIcons<T>()).ToList();
        }

        public void RemoveIcons()
        {
            foreach (var controller in _controllers)
            {
                controller.RemoveIcons();
            }
        }

        public void RemoveIcon(Point position)
        {
            GetController(position).RemoveIcon(position);
        }

        public bool IsExists(Point position)
        {
            return _controllers.Any(c => c.IsExists(position));
        }

        public Task<T> StickAsync<T>(string id, Point position, CancellationToken token) where T : UiControl, IMovableIcon
        {
            return GetController(position).StickAsync<T>(id, position, token);
        }

        private DefaultStickyIconsReelController GetController(Point position)
        {
            var controller = _controllers[0];
            var grid = position.X / controller.ReelCount;
            return _controllers[grid * controller.GridLineCount + position.Y];
        }
    }
}
