/*
 * Wraps a StaticSnapshotNode, giving it a top scene and the scenes of a collection as snapshot
 * layers, and exposes its AllowRendering switch. Layers are taken from the collection once, in the
 * constructor; later changes to the collection are not followed here.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;

namespace Slots.Common.Scene.Components
{
    public class StaticSnapshotWrapperNode : ContainerNode
    {
        #region Public fields
        
        public bool AllowRendering
        {
            get => _snapshotNode.AllowRendering;
            set => _snapshotNode.AllowRendering = value;
        }
        
        public AbstractNode TopScene { get; }
        public ScenesCollection SnapshotScenesCollection { get; }

        #endregion
        
        private readonly StaticSnapshotNode _snapshotNode;

        public StaticSnapshotWrapperNode(AbstractNode topScene, ScenesCollection snapshotScenesCollection) : base(
            topScene.Game)
        {
            TopScene = topScene;
            // Id is "Snapshot_" plus the top scene's Id, or plus a fresh GUID when that Id is
            // null, empty or whitespace. For example, a top scene Id of "Lobby" gives
            // "Snapshot_Lobby".
            Id = string.IsNullOrWhiteSpace(TopScene.Id) ? $"Snapshot_{Guid.NewGuid()}" : $"Snapshot_{TopScene.Id}";

            _snapshotNode = new StaticSnapshotNode(Game);
            _snapshotNode.SetTopScene(TopScene);

            SnapshotScenesCollection = snapshotScenesCollection;

            AddChild(_snapshotNode);

            AddSnapshotLayers();
        }

        #region Public methods

        /// <summary>Initializes the snapshot's nodes (the stand-in engine loads nothing, so it is done at once).</summary>
        public System.Threading.Tasks.Task InitializeAsync()
        {
            // Runs Initialize synchronously and returns an already completed task.
            Initialize();
            return System.Threading.Tasks.Task.CompletedTask;
        }
        
        private void AddSnapshotLayers()
        {
            foreach (var sceneData in SnapshotScenesCollection.Scenes)
            {
                _snapshotNode.AddSnapshotLayer(sceneData.Scene);
            }
        }

        #endregion
    }
}
