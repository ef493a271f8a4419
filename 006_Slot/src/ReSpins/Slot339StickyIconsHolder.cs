/*
 * Keeps the sticky icon controls shown over the reels, keyed by reel and line position, and
 * parents them under the scene container with id sticky_icons_holder. The dictionary and the
 * container's children are changed together, so callers ask this class, not the scene, whether a
 * position is occupied. StickedIcons builds a fresh list each time it is read.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot339.ReSpins.UI;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    public class Slot339StickyIconsHolder
    {
        /// <summary>
        /// Resolved on first use; AddIcon does nothing when the lookup yields null.
        /// </summary>
        private Lazy<ContainerNode> _stickyIconsHolder;
        private readonly Dictionary<Point, Slot339StickyIconUIControl> _stickyIcons;
        private const string StickyHolderId = "sticky_icons_holder";
        /// <summary>
        /// A new list is built on every read, so changing it does not affect the holder; order
        /// follows dictionary enumeration.
        /// </summary>
        public IList<Slot339StickedIcon> StickedIcons
        {
            get
            {
                var stickedIcons = new List<Slot339StickedIcon>();
                foreach (var pair in _stickyIcons)
                {
                    stickedIcons.Add(new Slot339StickedIcon()
                    {
                        Position = pair.Key,
                        Icon = pair.Value
                    });
                }

                return stickedIcons;
            }
        }
        
        public Slot339StickyIconsHolder(ISlotSceneProvider sceneProvider)
        {
            _stickyIcons = new Dictionary<Point, Slot339StickyIconUIControl>();
            _stickyIconsHolder = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(StickyHolderId));
        }

        public void AddIcon(Slot339StickyIconUIControl node, Point position)
        {
            // An occupied position keeps its first icon: a second AddIcon for the same point is
            // ignored, and the passed node is not parented.
            if (_stickyIconsHolder.Value == null || _stickyIcons.ContainsKey(position)) 
                return;
            _stickyIconsHolder.Value.AddChild(node);
            _stickyIcons[position] = node;
            node.IdleState();
        }

        public void RemoveAllIcons()
        {
            // Removes the children with the Destroy mode, whereas ClearAll calls RemoveAllChildren
            // with its default mode.
            _stickyIconsHolder.Value.RemoveAllChildren(ComponentRemoveMode.Destroy);
            _stickyIcons.Clear();
        }

        public void RemoveIcon(Slot339StickyIconUIControl node, Point position)
        {
            _stickyIconsHolder.Value.RemoveChild(node, ComponentRemoveMode.Destroy);
            // The position key is dropped whichever node it held.
            _stickyIcons.Remove(position);
        }

        public bool ContainsIcon(Point position)
        {
            return _stickyIcons.ContainsKey(position);
        }

        public Slot339StickyIconUIControl GetIconByPosition(int reel, int line)
        {
            // X is the reel and Y the line, matching how Slot339StickyIconsProvider indexes
            // ViewReels.
            var position = new Point(reel, line);
            if (!_stickyIcons.ContainsKey(position))
                return null;
            return _stickyIcons[position];
        }

        public void ClearAll()
        {
            _stickyIconsHolder.Value.RemoveAllChildren();
            _stickyIcons.Clear();
        }
    }
}
