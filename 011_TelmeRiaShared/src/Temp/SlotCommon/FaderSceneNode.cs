/*
 * Full-screen fade overlay node: it draws one colored quad over the projection's planes, with
 * alpha driven by interval animations it hands out. Show animations raise alpha from Fade.X to
 * Fade.Y and hide animations lower it back, over Duration; the fluent With methods change those
 * bounds before animations are created.
 */
using TelmeRia.Shared.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Graphics;
using Monosyne.Graphics.Effects;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common;
using Point = Monosyne.Point;
using Vector2D = Monosyne.Vector2D;

namespace TelmeRia.Slot.SlotCommon
{
    internal class FaderSceneNode : RenderStatesNode, IFaderObject
    {
        private float Duration = 250;

        private Color Color;

        /// <summary>
        /// X is the hidden alpha and Y the shown alpha, 0 and 150 by default.
        /// </summary>
        private Point Fade;

        private RectangleF FadeRect;

        private Game _game;

        public RenderStatesNode FaderObject
        {
            get { return this; }
        }

        public FaderSceneNode(Game game)
            : base(game, 0)
        {
            _game = game;
            Fade = new Point(0, 150);
            Rectangle planes = RectangleF.ToRectangle(game.RenderContext.DeviceContext.ProjectionState.Description.Planes);
            FadeRect = new RectangleF(planes.X, planes.Y, planes.Width, planes.Height);
            RenderStates.BlendState = game.RenderSupport.BlendStatesManager.NonPremultAlphaBlend;
        }

        private AbstractIntervalAction GetFadeAnimation(int start, int stop)
        {
            var fadeAction = new InterpolateIntervalAction<float>().WithParameters(Duration, start, stop, MathHelper.LinearInterpolation);
            // Each interpolated value is written straight into the alpha used by Draw, so the
            // overlay follows the running animation.
            fadeAction.ValueChange += x =>
            {
                Color.A = (byte)x;
            };
            return fadeAction;
        }

        /// <summary>
        /// Start and stop are read when the action is built, so a WithMaxFade call after this one
        /// does not change it.
        /// </summary>
        public AbstractIntervalAction GetShowFadeAnimation()
        {
            return GetFadeAnimation(Fade.X, Fade.Y);
        }

        public AbstractIntervalAction GetHideFadeAnimation()
        {
            return GetFadeAnimation(Fade.Y, Fade.X);
        }

        public FaderSceneNode WithMaxFade(int fade)
        {
            Fade.Y = fade;
            return this;
        }

        public FaderSceneNode WithDuration(float duration)
        {
            this.Duration = duration;
            return this;
        }

        public override void Draw(RenderContext renderContext)
        {
            // Zero alpha skips all batch work.
            if (Color.A == 0)
            {
                return;
            }
            // A vertex-color effect and a null texture make the quad a flat fill in Color; the
            // states are pushed and popped around the quad.
            var effect = _game.RenderSupport.EffectFactory.CreateEffect((uint)VertexColor.IntType);
            renderContext.BatchStateManager.PushStates(effect);
            renderContext.QuadBatch.BeginBatch((Texture2D)null, 1);
            Vector2D offset = Vector2D.Zero;
            Matrix2D quadTransform = Matrix2D.Identity;
            renderContext.QuadBatch.AddQuad(ref FadeRect, 0, 0, 0, 0, ref offset, ref quadTransform, ref Color);
            renderContext.BatchStateManager.PopStates();
        }
    }
}
