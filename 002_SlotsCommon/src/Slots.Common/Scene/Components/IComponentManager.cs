/*
 * Manages an indexed set of game components built from scene nodes, raising Added and Removed as
 * they change. It orders them: Top fetches the top one up to a given mode level, and RaiseToTop
 * and SendToBottom move one. It also listens for events and is disposable; removal defaults to
 * Destroy mode.
 */
namespace Slots.Common.Scene.Components
{
    using Slots.Common.Scene;
    using Monosyne.Components;
    using Monosyne.Events;
    using Monosyne.Scene.V3;
    using System;

    public interface IComponentManager : IEventListener, IDisposable
    {
        int Count { get; }

        GameComponent this[int index] { get; }

        event Action<GameComponent> Added;

        event Action<GameComponent> Removed;

        void Add(AbstractNode s);

        void Add(AbstractNode s, ComponentOption option);

        GameComponent Remove(AbstractNode s, ComponentRemoveMode mode = ComponentRemoveMode.Destroy);

        GameComponent Top(Mode maxLevel = Mode.AlwaysTop);

        void RaiseToTop(GameComponent s);

        void SendToBottom(GameComponent s);

        bool Contains(GameComponent s);
    }
}
