/*
 * Wraps a SnapshotBackNode, giving it a top scene and using a scene collection's scenes as its
 * snapshot layers. Scenes present at construction are added as layers. After that, only removals
 * are followed, through the SceneRemoved event, and RemoveAllSnapshotLayers passes straight
 * through to the inner node.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace Slots.Common.Scene.Components
{
    public class SnapshotBackWrapperNode : ContainerNode
    {
        #region Public fields

        public AbstractNode TopScene { get; }
        public ScenesCollection SnapshotScenesCollection { get; }

        #endregion

        private readonly SnapshotBackNode _snapshotNode;

        public SnapshotBackWrapperNode(AbstractNode topScene, ScenesCollection snapshotScenesCollection) : base(
            topScene.Game)
        {
            TopScene = topScene;
            // Id is "Snapshot_" plus the top scene's Id, or plus a new GUID when that Id is null,
            // empty or whitespace.
            Id = string.IsNullOrWhiteSpace(TopScene.Id) ? $"Snapshot_{Guid.NewGuid()}" : $"Snapshot_{TopScene.Id}";

            _snapshotNode = new SnapshotBackNode(Game);
            _snapshotNode.SetTopScene(TopScene);

            SnapshotScenesCollection = snapshotScenesCollection;
            // Each scene removed from the collection has its layer removed from the inner node,
            // using the same remove mode.
            SnapshotScenesCollection.SceneRemoved += OnSnapshotSceneRemoved;

            AddChild(_snapshotNode);

            AddSnapshotLayers();
        }

        #region Public methods

        private void AddSnapshotLayers()
        {
            foreach (var sceneData in SnapshotScenesCollection.Scenes)
            {
                _snapshotNode.AddSnapshotLayer(sceneData.Scene);
            }
        }

        private void OnSnapshotSceneRemoved(SceneData s, ComponentRemoveMode mode)
        {
            _snapshotNode.RemoveSnapshotLayer(s.Scene, mode);
        }

        public void RemoveAllSnapshotLayers(ComponentRemoveMode mode)
        {
            _snapshotNode.RemoveAllSnapshotLayers(mode);
        }

        #endregion
    }
}
