using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot204.Icon.Sticky.Control
{
    /// <summary>
    /// A sticky icon of slot 204's regular reels: the icon's animated node drawn on the overlay at its cell, its
    /// animation started ("anim", as slot 137 starts its sticky icons'), until it is hidden.
    /// </summary>
    public class Slot204RegularStickyIconControl : ISlot204StickyIconControl
    {
        private IconsNode _overlay;
        private IconsInfo _icon;

        public void Show(IconsNode overlay, IIconModel iconModel, int iconId, Vector2D position)
        {
            Hide();
            _overlay = overlay;
            _icon = new IconsInfo { Icon = iconModel.Icon(iconId, true), Id = iconId, Position = position };
            _overlay.DrawableIcons.Add(_icon);
            _overlay.Visible = true;

            var animator = _icon.Icon?.Children.Count > 0 ? _icon.Icon.Children[0] as ControlNode : null;
            animator?.PostStateMachineEvent("anim");
        }

        public void Hide()
        {
            if (_icon == null)
            {
                return;
            }

            _overlay.DrawableIcons.Remove(_icon);
            _icon = null;
        }
    }
}
