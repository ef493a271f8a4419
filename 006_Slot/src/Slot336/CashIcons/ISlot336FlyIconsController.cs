/*
 * Declares control of flying cash icons: creating them, moving a win and chip value from a board
 * Point to the footer, removing them from their holder, and getting a spawn location for a Point.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.CashIcons;

public interface ISlot336FlyIconsController
{
    Task CreateFlyAsync(CancellationToken token);
    Task MoveToFooterAsync(long winAmount, long chipValue, Point position, CancellationToken token);
    void RemoveFromHolder();
    Vector2D GetSpawnLocation(Point position);
}
