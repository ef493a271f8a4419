/*
 * Delegates position bookkeeping, lookup and removal to the movement controller and creates icon
 * controls only in StickAsync. There, a control is created and initialized through the UI control
 * factory, and only after that is it added at its position.
 */
namespace TelmeRia.Shared.Slot.Components.StickyIcons
{
    using TelmeRia.Shared.Slot.Components.MovableIcons;
    using Monosyne;
    using Slots.Common.Machines.Resources;
    using Slots.Common.Screen;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Sticks icons over the game table: creates the icon's control (its id fills the resource path of the control's
    /// scene) and hands it to the <see cref="IIconMovementController"/>, which places and keeps it by its position.
    /// </summary>
    public class StickyIconController : IStickyIconController
    {
        private readonly IIconMovementController _movementController;
        private readonly ISlotUiControlFactory _controlFactory;

        public StickyIconController(IIconMovementController movementController, ISlotUiControlFactory controlFactory)
        {
            _movementController = movementController;
            _controlFactory = controlFactory;
        }

        public IList<Point> ExistingPositions => _movementController.ExistingPositions;

        public T GetIcon<T>(Point point) where T : UiControl, IMovableIcon
        {
            // A direct cast: an icon of another type at the point throws InvalidCastException
            // instead of returning null.
            return (T)_movementController.GetIcon(point);
        }

        public IList<T> GetIcons<T>() where T : UiControl, IMovableIcon
        {
            // Unlike GetIcon, OfType silently skips icons of other types and nulls instead of
            // throwing.
            return ExistingPositions.Select(_movementController.GetIcon).OfType<T>().ToList();
        }

        public void RemoveIcons()
        {
            _movementController.RemoveIcons();
        }

        public void RemoveIcon(Point position)
        {
            _movementController.RemoveIcon(position);
        }

        public bool IsExists(Point position)
        {
            return _movementController.IsExists(position);
        }

        public async Task<T> StickAsync<T>(string id, Point position, CancellationToken token) where T : UiControl, IMovableIcon
        {
            // If creation throws or is cancelled, the exception propagates before AddIcon, so
            // nothing is placed at the position.
            var icon = await _controlFactory.CreateAndInitializeAsync<T>(token, id);
            _movementController.AddIcon(icon, position);
            return icon;
        }
    }
}
