using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using Monosyne;
using Monosyne.Entities;
using ReelsEngine.Components;

namespace TelmeRia.Shared.Slot.ReelEngineTools
{
    /// <summary>
    /// Icons laid over the stopped reels: each one an entity of the reel engine on its cell (reel, line), drawing its
    /// icon over the reel's own, until Clear (at the next spin) takes them all away. A cell holds one such icon: adding
    /// another to the cell replaces it.
    /// </summary>
    public class ReelEngineOverlappingIconsController
    {
        private readonly IReelEngine _reelEngine;
        private readonly Dictionary<(int Reel, int Line), Entity> _icons = new Dictionary<(int Reel, int Line), Entity>();

        public ReelEngineOverlappingIconsController(IReelEngine reelEngine)
        {
            _reelEngine = reelEngine;
        }

        public void Add(IconIndex icon)
        {
            Remove(icon.Reel, icon.Line);

            var entity = new Entity(_reelEngine.EntitiesEngine);
            entity.AddComponent(ComponentNames.Position, _reelEngine.GetIconPositionOnReels(new Point(icon.Reel, icon.Line)));
            entity.AddComponent(ComponentNames.DrawableIndex, icon.DrawableIndex);
            entity.AddComponent(ComponentNames.ReelIndex, icon.Reel);
            entity.AddComponent(ComponentNames.LineIndex, icon.Line);
            entity.AddComponent(ComponentNames.Visible, true);
            _reelEngine.EntitiesEngine.AddEntity(entity);

            _icons[(icon.Reel, icon.Line)] = entity;
        }

        public bool TryGet(int reelIndex, int lineIndex, out Entity entity)
        {
            return _icons.TryGetValue((reelIndex, lineIndex), out entity);
        }

        public void Clear()
        {
            foreach (var entity in _icons.Values)
                _reelEngine.EntitiesEngine.RemoveEntity(entity);

            _icons.Clear();
        }

        private void Remove(int reelIndex, int lineIndex)
        {
            if (_icons.TryGetValue((reelIndex, lineIndex), out var entity))
            {
                _reelEngine.EntitiesEngine.RemoveEntity(entity);
                _icons.Remove((reelIndex, lineIndex));
            }
        }
    }
}
