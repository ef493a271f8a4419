/*
 * Stacks game components on screen. ScenesCollection keeps entries ordered bottom to top by their
 * mode and raises SceneAdded and SceneRemoved. ComponentManager turns those events into AddChild,
 * RemoveChild and its own Added and Removed events, and each entry's index becomes its DrawOrder.
 * Adding a ModalSnapshot component moves everything beneath it into a SnapshotBackWrapperNode, and
 * removing that component puts those entries back. Input events travel from the top component down
 * and stop at the first one that accepts them or at a modal one.
 */
namespace Slots.Common.Scene.Components
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Events;
    using Monosyne.Graphics;
    using Monosyne.Scene.V3;

    public struct ComponentOption
    {
        public Mode Mode;
        public bool Transparent;
        public static readonly ComponentOption Normal = new ComponentOption { Mode = Mode.Normal, Transparent = true };
    }

    public class ComponentManager : ContainerNode, IComponentManager, IStaticSnapshotProvider, ITouchDebugger
    {
        private readonly ScenesCollection _componentsCollection;

        #region Events

        public event Action<GameComponent> Added;

        public event Action<GameComponent> Removed;

        #endregion

        public ComponentManager(Game game) : base(game, 0)
        {
            Id = "ComponentManager";
            _componentsCollection = new ScenesCollection();
            _componentsCollection.SceneAdded += OnSceneAdded;
            _componentsCollection.SceneRemoved += OnSceneRemoved;
        }

        public int Count { get { return _componentsCollection.Scenes.Length; } }

        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public GameComponent this[int index] => (index < 0 || index >= _componentsCollection.Scenes.Length) ? null : _componentsCollection.Scenes[index].Scene;

        protected override void ProceedToChildren(Event e)
        {
            // go from top to bottom
            var children = SortedChildren.VisibleComponents;
            var count = children.Count;
            var collection = children.Collection;
            for (var i = count - 1; i >= 0; i--)
            {
                collection[i]?.SendEvent(e);
                if (e.IsAccepted)
                {
                    break;
                }
                // Each visible child must have an entry in the collection, or First throws. A
                // Modal or ModalSnapshot component keeps the event from anything below it, even
                // when it did not accept the event.
                if (_componentsCollection.Scenes.First(x => x.Scene == collection[i]).Option.Mode == Mode.Modal)
                {
                    break;
                }
                if (_componentsCollection.Scenes.First(x => x.Scene == collection[i]).Option.Mode == Mode.ModalSnapshot)
                {
                    break;
                }
            }
        }

        public void Add(AbstractNode s)
        {
            // Normal mode puts the node above the AlwaysBottom entries and below every AlwaysTop,
            // modal and AlwaysTopAbsolute entry.
            Add(s, ComponentOption.Normal);
        }

        public void Add(AbstractNode s, ComponentOption option)
        {
            _componentsCollection.AddScene(s, option);
        }

        private void OnSceneAdded(SceneData sceneData)
        {
            // RaiseToTop re-adds an entry that is still a child, and this check stops it from
            // being added twice or raising Added again.
            if (!Children.Contains(sceneData.Scene))
            {
                AddChild(sceneData.Scene);
                Added?.Invoke(sceneData.Scene);
            }
        }

        public GameComponent Remove(AbstractNode s, ComponentRemoveMode mode)
        {
            // Returns the component when it was found at this level or inside a snapshot wrapper's
            // saved collection, and null otherwise.
            return _componentsCollection.RemoveScene(s, mode) ? s : null;
        }

        private void OnSceneRemoved(SceneData sceneData, ComponentRemoveMode mode)
        {
            // Moves into a snapshot pass the default ComponentRemoveMode, so the mode comes from
            // the caller only for direct removals.
            RemoveChild(sceneData.Scene, mode);
            Removed?.Invoke(sceneData.Scene);
        }

        public GameComponent Top(Mode maxLevel)
        {
            return _componentsCollection.Top(maxLevel);
        }

        public void RaiseToTop(GameComponent s)
        {
            _componentsCollection.RaiseToTop(s);
        }

        public void SendToBottom(GameComponent s)
        {
            _componentsCollection.SendToBottom(s);
        }

        public bool Contains(GameComponent s)
        {
            return _componentsCollection.Contains(s);
        }

        #region Touch debug

        public StaticSnapshotWrapperNode GetSnapshot(AbstractNode container)
        {
            // Every current entry moves into the wrapper's collection and is removed as a child
            // here; the wrapper is returned without being added to this manager.
            var wrapper = _componentsCollection.SaveStaticSnapshot(container);
            return wrapper;
        }

        public event Action<Guid, Event> TouchActionStarted;
        public event Action<Guid> TouchActionEnded;

        public override void SendEvent(Event e)
        {
            // Each call gets a new Guid that both events carry, so a listener can pair each start
            // with its end, even for nested calls.
            var guid = Guid.NewGuid();
            TouchActionStarted?.Invoke(guid, e);

            base.SendEvent(e);

            TouchActionEnded?.Invoke(guid);
        }

        public override void ProcessEvent(Event e)
        {
            var guid = Guid.NewGuid();
            TouchActionStarted?.Invoke(guid, e);

            base.ProcessEvent(e);

            TouchActionEnded?.Invoke(guid);
        }

        #endregion
    }

    public struct SceneData
    {
        public AbstractNode Scene { get; }

        public ComponentOption Option { get; }

        public SceneData(AbstractNode scene, ComponentOption option)
        {
            this.Scene = scene;
            this.Option = option;
        }

        public bool EqualsScene(GameComponent otherScene)
        {
            // Also matches the top scene of a snapshot wrapper, so a ModalSnapshot component is
            // found by the node passed to Add rather than by its wrapper.
            return Scene == otherScene || ((Scene as SnapshotBackWrapperNode)?.TopScene == otherScene);
        }
    }

    public class ScenesCollection
    {
        private readonly List<SceneData> _scenes;

        public event Action<SceneData> SceneAdded;

        public event Action<SceneData, ComponentRemoveMode> SceneRemoved;

        /// <summary>
        /// A new copy on each access; changing it does not change the collection.
        /// </summary>
        public SceneData[] Scenes => _scenes.ToArray();

        public ScenesCollection(IEnumerable<SceneData> scenes = null)
        {
            _scenes = (scenes?.ToList()) ?? new List<SceneData>();
        }

        public void AddScene(AbstractNode scene, ComponentOption option)
        {
            if (Contains(scene))
            {
                // Contains checks only this level, so a scene held in a snapshot wrapper's saved
                // collection is not detected here.
                throw new Exception("Scene object is already in hierarchy");
            }

            var sceneData = new SceneData(scene, option);

            // The resulting order, bottom to top, is AlwaysBottom, Normal, AlwaysTop, Modal and
            // ModalSnapshot, then AlwaysTopAbsolute; within a group, newer entries go above older
            // ones.
            if (option.Mode == Mode.ModalSnapshot)
            {
                var i = _scenes.Count;
                while (i > 0 && _scenes[i - 1].Option.Mode == Mode.AlwaysTopAbsolute)
                {
                    i--;
                }
                // Example: for [AlwaysBottom B, Normal N, AlwaysTopAbsolute T], i is 2. B and N
                // are removed, each raising SceneRemoved, and wrapped with the new scene, which
                // leaves [wrapper, T]. When i is 0, the scene is stored as it is.
                sceneData = new SceneData(SaveSnapshot(scene, i), option);
                // After the removal only AlwaysTopAbsolute entries remain, so index 0 is just
                // below them.
                _scenes.Insert(0, sceneData);
            }
            else if (option.Mode == Mode.Modal)
            {
                var i = _scenes.Count;
                while (i > 0 && _scenes[i - 1].Option.Mode == Mode.AlwaysTopAbsolute)
                {
                    i--;
                }
                _scenes.Insert(i, sceneData);
            }
            else if (option.Mode == Mode.AlwaysBottom)
            {
                var i = 0;
                while (i < _scenes.Count && _scenes[i].Option.Mode == Mode.AlwaysBottom)
                {
                    i++;
                }
                _scenes.Insert(i, sceneData);
            }
            else if (option.Mode == Mode.AlwaysTop)
            {
                var i = _scenes.Count;
                while (i > 0 && (_scenes[i - 1].Option.Mode == Mode.Modal ||
                                 _scenes[i - 1].Option.Mode == Mode.ModalSnapshot ||
                                 _scenes[i - 1].Option.Mode == Mode.AlwaysTopAbsolute))
                {
                    i--;
                }
                _scenes.Insert(i, sceneData);
            }
            else if (option.Mode == Mode.AlwaysTopAbsolute)
            {
                _scenes.Add(sceneData);
            }
            else
            {
                var i = _scenes.Count;
                while (i > 0 && (_scenes[i - 1].Option.Mode == Mode.AlwaysTop ||
                                 _scenes[i - 1].Option.Mode == Mode.Modal ||
                                 _scenes[i - 1].Option.Mode == Mode.ModalSnapshot ||
                                 _scenes[i - 1].Option.Mode == Mode.AlwaysTopAbsolute))
                {
                    i--;
                }
                _scenes.Insert(i, sceneData);
            }

            // Raised before Rearrange, so handlers still see the DrawOrder values from before the
            // insert.
            SceneAdded?.Invoke(sceneData);
            Rearrange();
        }

        public bool Contains(GameComponent scene)
        {
            return _scenes.Exists(x => x.EqualsScene(scene));
        }

        private AbstractNode SaveSnapshot(AbstractNode scene, int index)
        {
            return index == 0
                ? scene
                : new SnapshotBackWrapperNode(scene, new ScenesCollection(RemoveScenesRange(0, index)));
        }

        public StaticSnapshotWrapperNode SaveStaticSnapshot(AbstractNode scene)
        {
            // Leaves this collection empty; each entry raises SceneRemoved with the default mode.
            var removedScenes = RemoveScenesRange(0, _scenes.Count);
            var collection = new ScenesCollection(removedScenes);
            var wrapper = new StaticSnapshotWrapperNode(scene, collection);
            return wrapper;
        }

        private IEnumerable<SceneData> RemoveScenesRange(int start, int count)
        {
            var list = new List<SceneData>();
            // Always removes at start, because the list shifts down after each RemoveAt; entries
            // come out in bottom-to-top order.
            while (count-- > 0)
            {
                var sceneData = _scenes[start];
                _scenes.RemoveAt(start);
                SceneRemoved?.Invoke(sceneData, default(ComponentRemoveMode));
                list.Add(sceneData);
            }
            return list;
        }

        private void Rearrange()
        {
            for (var i = 0; i < _scenes.Count; i++)
            {
                // DrawOrder equals the list index, with 0 for the bottom entry.
                _scenes[i].Scene.DrawOrder = i;
            }
        }

        public bool RemoveScene(GameComponent scene, ComponentRemoveMode mode)
        {
            if (TryFindScene(scene, out var sceneData))
            {
                _scenes.Remove(sceneData);
                // Removing a snapshot wrapper restores what it hid. Its layers are removed first,
                // then its saved entries go back at the bottom in their old order, each raising
                // SceneAdded. After that the wrapper itself is reported removed.
                if (sceneData.Scene is SnapshotBackWrapperNode wrapper)
                {
                    wrapper.RemoveAllSnapshotLayers(default(ComponentRemoveMode));
                    InsertScenesRange(0, wrapper.SnapshotScenesCollection.Scenes);
                }
                SceneRemoved?.Invoke(sceneData, mode);
                Rearrange();
                return true;
            }
            // When the scene is not found at this level, the search goes into each snapshot
            // wrapper's saved collection and stops at the first one that removes it; such removals
            // do not raise this collection's SceneRemoved.
            return _scenes.Select(x => x.Scene).OfType<SnapshotBackWrapperNode>().Any(x => x.SnapshotScenesCollection.RemoveScene(scene, mode));
        }

        private bool TryFindScene(GameComponent s, out SceneData sceneData)
        {
            sceneData = default(SceneData);
            var list = _scenes.Where(x => x.EqualsScene(s)).ToList();
            if (list.Count > 0)
            {
                sceneData = list.First();
                return true;
            }
            return false;
        }

        private void InsertScenesRange(int index, IEnumerable<SceneData> scenes)
        {
            foreach (var sceneData in scenes)
            {
                _scenes.Insert(index++, sceneData);
                SceneAdded?.Invoke(sceneData);
            }
        }

        public GameComponent Top(Mode maxLevel)
        {
            // Relies on the declared order of the Mode values; when no entry qualifies, the
            // default SceneData gives null.
            return _scenes.LastOrDefault(x => x.Option.Mode <= maxLevel).Scene;
        }

        public bool RaiseToTop(GameComponent scene)
        {
            // Only Normal entries move. The entry is removed before AddScene so the duplicate
            // check passes, and AddScene then puts it above the other Normal entries.
            if (TryFindScene(scene, out var sceneData) && sceneData.Option.Mode == Mode.Normal)
            {
                _scenes.Remove(sceneData);
                AddScene(sceneData.Scene, sceneData.Option);
                return true;
            }
            return _scenes.Select(x => x.Scene).OfType<SnapshotBackWrapperNode>().Any(x => x.SnapshotScenesCollection.RaiseToTop(scene));
        }

        public bool SendToBottom(GameComponent scene)
        {
            if (TryFindScene(scene, out var sceneData) && sceneData.Option.Mode == Mode.Normal)
            {
                _scenes.Remove(sceneData);
                var i = 0;
                // Lands just above the AlwaysBottom entries, the lowest place a Normal entry can
                // take.
                while (i < _scenes.Count && _scenes[i].Option.Mode == Mode.AlwaysBottom)
                {
                    i++;
                }
                _scenes.Insert(i, sceneData);
                Rearrange();
                return true;
            }
            return _scenes.Select(x => x.Scene).OfType<SnapshotBackWrapperNode>().Any(x => x.SnapshotScenesCollection.SendToBottom(scene));
        }
    }
}
