using Monosyne;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    /// <summary>
    /// The super bonus roulette's nodes driven by angles (degrees) and speeds (degrees a frame): the outer wheel
    /// and its shadow turn with OuterAngle, the inner wheel, its shadow and the centre with InnerAngle, the ball
    /// with BallAngle; BallProgress is how far the ball has rolled in towards the wheel (its progress bar).
    /// </summary>
    public class Roulette
    {
        private readonly TransformModel _bigCircle;
        private readonly TransformModel _littleCircle;
        private readonly TransformModel _bigShadow;
        private readonly TransformModel _centerShadow;
        private readonly TransformModel _centerWheel;
        private readonly TransformModel _ball;
        private readonly ProgressBarNode _soBall;
        private readonly Numeric _ballProgress;
        private float _outerAngle;
        private float _innerAngle;
        private float _ballAngle;

        public Roulette(TransformModel bigCircle, TransformModel littleCircle, TransformModel bigShadow, TransformModel centerShadow,
            TransformModel centerWheel, TransformModel ball, ProgressBarNode soBall, Numeric ballProgress)
        {
            _bigCircle = bigCircle;
            _littleCircle = littleCircle;
            _bigShadow = bigShadow;
            _centerShadow = centerShadow;
            _centerWheel = centerWheel;
            _ball = ball;
            _soBall = soBall;
            _ballProgress = ballProgress;
        }

        public float OuterSpeed { get; set; }

        public float InnerSpeed { get; set; }

        public float BallSpeed { get; set; }

        public float OuterAngle
        {
            get => _outerAngle;
            set
            {
                _outerAngle = value;
                _bigCircle.Angle = value;
                _bigShadow.Angle = value;
            }
        }

        public float InnerAngle
        {
            get => _innerAngle;
            set
            {
                _innerAngle = value;
                _littleCircle.Angle = value;
                _centerShadow.Angle = value;
                _centerWheel.Angle = value;
            }
        }

        public float BallAngle
        {
            get => _ballAngle;
            set
            {
                _ballAngle = value;
                _ball.Angle = value;
            }
        }

        public Vector2D BallPosition
        {
            get => _ball.Position;
            set => _ball.Position = value;
        }

        public float BallProgress
        {
            get => _ballProgress.Value;
            set => _ballProgress.Value = value;
        }

        /// <summary>Puts the ball's trail (its progress bar) back to its start.</summary>
        public void ResetParticles()
        {
            _soBall.Numeric.Value = _soBall.Numeric.Min;
        }

        public override string ToString()
        {
            return $"Outer {OuterAngle:F1} ({OuterSpeed:F1}), inner {InnerAngle:F1} ({InnerSpeed:F1}), ball {BallAngle:F1} ({BallSpeed:F1}), progress {BallProgress:F2}";
        }
    }
}
