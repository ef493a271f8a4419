/*
 * Wraps one text scene node as a single-character cell. Setting Text renders the character, Size
 * reports a width adjusted for punctuation and kerning, and Shift gives the x nudge configured for
 * that character in CellPropsProvider. GetShiftAction builds a linear move of the node by its
 * scaled height. Each cell keeps the pool list it belongs to, so CellsListExt.ReturnCells can put
 * it back.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;

using System;
using System.Collections.Generic;

namespace Slots.Common.ShiftedCounter
{
    public class SymbolCell
    {
        private readonly AbstractTextRendererNode _textSceneObject;
        private readonly CellPropsProvider _cellPropsProvider;
        private readonly int _shiftDuration;
        private char _sybmol;

        public List<SymbolCell> ParentContainer { get; private set; }

        public SymbolCell(AbstractTextRendererNode textSceneObject, CellPropsProvider cellPropsProvider, int shiftDuration, List<SymbolCell> container)
        {
            _textSceneObject = textSceneObject;
            _cellPropsProvider = cellPropsProvider;
            _shiftDuration = shiftDuration;
            ParentContainer = container;
        }

        /// <summary>
        /// The factor is relative to width: a 20 px cell with a factor of 0.1 is nudged 2 px.
        /// </summary>
        public float Shift => Size.Width * _cellPropsProvider.GetCellShift(_sybmol);

        public char Text
        {
            get { return _sybmol; }
            set { _sybmol = value; _textSceneObject.TextRenderer.Text = Convert.ToString(_sybmol); }
        }

        public Vector2D Position
        {
            get { return _textSceneObject.TransformModel.Position; }
            set { _textSceneObject.TransformModel.Position = value; }
        }

        public void SetPosition(float x, float y)
        {
            // Rounds to whole pixels, so cell positions are always integers.
            Position = new Vector2D((float)Math.Round(x), (float)Math.Round(y));
        }

        public void SetPositionY(float y)
        {
            SetPosition(Position.X, y);
        }

        public void SetScale(float x, float y)
        {
            _textSceneObject.TransformModel.Scale = new Vector2D(x, y);
        }

        public bool IsPunctuation => Char.IsPunctuation(_sybmol);

        public bool Visible
        {
            get { return _textSceneObject.Visible; }
            // Active follows Visible, so hidden cells are also deactivated.
            set { _textSceneObject.Visible = value; _textSceneObject.Active = value; }
        }

        public Size Size
        {
            get
            {
                // Punctuation counts as half width before kerning, e.g. a 10 px comma with kerning
                // 1.2 gives round(5 × 1.2) = 6; height is left unscaled.
                return new Size(
                    (int)Math.Round((IsPunctuation ? _textSceneObject.BoundingRect.Width * 0.5f : _textSceneObject.BoundingRect.Width) * _cellPropsProvider.DefaultKerning),
                    _textSceneObject.BoundingRect.Height);
            }
        }

        public AbstractIntervalAction GetShiftAction()
        {
            // The target is computed from the position at call time, one scaled node height lower
            // in y, e.g. y 40, height 40 and scale 0.5 give target y 20.
            var worldPosition = new Vector2D(Position.X, Position.Y - _textSceneObject.BoundingRect.Height * _textSceneObject.TransformModel.Scale.Y);
            var shiftToPoint = new MoveToPosition(_textSceneObject, worldPosition, _shiftDuration)
                .WithInterpolateFunction(Vector2D.LinearInterpolation);

            return shiftToPoint;
        }
    }
}
