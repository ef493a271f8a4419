/*
 * Wraps a flying coins node. It exposes the node and builds an interval action that flies toward a
 * target node in a named state. It also sets position and angle and posts events either without
 * waiting or awaited.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot326.Resources
{
    /// <summary>
    /// Controls 326 fly object.
    /// </summary>
    public interface ISlot326CoinsFlyObjectControl
    {
        AbstractNode Node { get; }

        AbstractIntervalAction GetFlyActionWithState(AbstractNode flyTarget, string state);

        void SetPosition(Vector2D position);

        void SetAngle(float angle);

        void PostEvent(string eventName);

        Task PostEventAsync(string eventName, CancellationToken token);
    }
}
