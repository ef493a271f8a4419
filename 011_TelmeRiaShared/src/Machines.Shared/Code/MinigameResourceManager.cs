/*
 * Loads minigame scenes for the engine, opening one content node per folder through the content
 * provider and reusing it for later scenes in that folder. Dispose releases the cached nodes but
 * leaves the provider to its owner.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TelmeRia.Shared;
using ContentSystem;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using MinigameEngine.Infrastructure.Interface;
using XLog;
using Slots.Common.Utils;

namespace TelmeRia.Minigame.MiniGamePluginV3
{
    public class MinigameResourceManager: IResourceManager, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MinigameResourceManager));

        private readonly IContentProvider _contentProvider;
        private readonly Dictionary<string, ContentNode> _nodes = new Dictionary<string, ContentNode>();

        public MinigameResourceManager(IContentProvider contentProvider)
        {
            _contentProvider = contentProvider;
        }

        /// <summary>
        /// The folder part from PathUtils.GetFolderPath selects the cached content node, and the
        /// file name loads the scene, which is initialized before it is returned.
        /// </summary>
        public ContainerNode LoadScene(string sceneFile, string key = "root")
        {
            Log.Info("Load scene: " + sceneFile);
            var path = PathUtils.GetFolderPath(sceneFile);
            var fileName = Path.GetFileName(sceneFile);
            var scene = GetContentManager(path).Load(fileName);
            scene.Initialize();
            return scene;
        }

        private IContentManager GetContentManager(string path)
        {
            if (!_nodes.ContainsKey(path))
            {
                var node = _contentProvider.Get(path);
                _nodes[path] = node;
            }

            return _nodes[path].ContentManager;
        }

        public void Dispose()
        {
            foreach (var node in _nodes)
            {
                node.Value.Dispose();
            }
        }
    }
}
