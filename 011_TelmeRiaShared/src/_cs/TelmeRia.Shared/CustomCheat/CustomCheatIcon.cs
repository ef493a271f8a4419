/*
 * A button for one cheat grid cell that shows its icon index as text and a matching sprite drawn
 * by a shared IconsNode. SetPosition sizes and enables the button, places it at column times width
 * and row times height, and then adds the sprite. ChangeIconIndex replaces both the label and the
 * sprite. A click raises Selected with the icon itself.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine;
using TelmeRia.Core.ReelsSceneObjects;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.CustomCheat
{
    internal class CustomCheatIcon : ButtonNode
    {
        public event Action<CustomCheatIcon> Selected;

        /// <summary>
        /// Overwritten by the constructor argument. ChangeIconIndex compares against this value to
        /// skip redundant updates.
        /// </summary>
        private int _index = -1;

        private readonly IIconModel _iconModel;
        private readonly IconsNode _iconsSceneObject;
        private readonly Size _iconSize;
        private readonly BitmapTextNode _txtSceneObject;
        private IconsInfo _iconInfo;

        public CustomCheatIcon(int iconIndex, Game game, IIconModel iconModel, BitmapTextNode txtSceneObject, IconsNode iconsSceneObject, Size iconSize) : base(game)
        {
            _index = iconIndex;
            _iconModel = iconModel;
            _iconsSceneObject = iconsSceneObject;
            _iconSize = iconSize;
            AddChild(txtSceneObject);
            _txtSceneObject = txtSceneObject;
            _txtSceneObject.TextRenderer.Text = iconIndex.ToString();

            Clicked += ButtonOnClicked;
        }

        public int IconIndex { get { return _index; } }

        public void SetPosition(int column, int row)
        {
            TouchableArea = new Rectangle(0, 0, _iconSize.Width, _iconSize.Height);
            BoundingRect = new Rectangle(_iconSize);
            Disabled = false;
            TransformModel.Position = new Vector2D(column * _iconSize.Width, row * _iconSize.Height);
            // The sprite copies TransformModel.Position at the moment it is added, so the position
            // must be set before this call.
            AddIconSprite(_index);
        }

        public void ChangeIconIndex(int newIndex)
        {
            // Passing the same index leaves the label and sprite untouched.
            if (newIndex == _index)
                return;

            _index = newIndex;
            _txtSceneObject.TextRenderer.Text = newIndex.ToString();

            RemoveIconSprite();
            AddIconSprite(newIndex);
        }

        private void ButtonOnClicked()
        {
            Selected?.Invoke(this);
        }

        public bool IsSpritePresent { get; private set; }

        private void AddIconSprite(int iconId)
        {
            var icon = _iconModel.Icon(iconId, false);
            // When no icon exists for a positive id, the id is retried as id times 100 plus 1. For
            // example, 7 becomes 701.
            if (icon == null && iconId > 0)
            {
                var regularIconId = iconId * 100 + 1;
                icon = _iconModel.Icon(regularIconId, false);
            }

            // When neither id resolves, no sprite is added and the label alone shows the index.
            if (icon == null)
                return;
            IsSpritePresent = true;
            // Only the most recent sprite entry is kept here, and RemoveIconSprite removes exactly
            // that entry.
            _iconInfo = new IconsInfo { Icon = icon, Position = TransformModel.Position };
            _iconsSceneObject.DrawableIcons.Add(_iconInfo);
        }

        private void RemoveIconSprite()
        {
            // The Contains check covers icons whose sprite was never added.
            if (_iconsSceneObject.DrawableIcons.Contains(_iconInfo))
            {
                _iconsSceneObject.DrawableIcons.Remove(_iconInfo);
            }
            IsSpritePresent = false;
        }
    }
}
