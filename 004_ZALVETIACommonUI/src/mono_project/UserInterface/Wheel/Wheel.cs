/*
 * Wraps a transform model's angle for the wheel; writes keep the sign-preserving remainder, so
 * -370 becomes -10. Speed is stored alongside.
 */
using Monosyne.Models;

namespace ZALVETIA.Common.UI.UserInterface.Wheel
{
    public class Wheel
    {
        private readonly TransformModel _bigCircle;
        public float Speed;

        public Wheel(TransformModel bigCircle)
        {
            _bigCircle = bigCircle;
        }

        public float Angle
        {
            get => _bigCircle.Angle;
            set => _bigCircle.Angle = value % 360;
        }
    }   
}
