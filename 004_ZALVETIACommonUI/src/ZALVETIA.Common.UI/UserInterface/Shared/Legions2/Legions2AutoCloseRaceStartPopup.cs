/*
 * Race start popup that sets up its AutoCloseBehavior to close after ten seconds and not on touch.
 */
using System;
using ZALVETIA.Common.UI.Model.SceneBehaviors;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    public class Legions2AutoCloseRaceStartPopup
        : Legions2RaceStartPopup,
            ISceneBehaviorTarget<AutoCloseBehavior>
    {
        public Legions2AutoCloseRaceStartPopup(ContainerNode node)
            : base(node) { }

        #region ISceneBehaviorTarget methods

        public override void SetupBehavior(ISceneBehavior behavior)
        {
            // Behaviors of any other type are left unchanged.
            if (behavior is AutoCloseBehavior autoCloseBehavior)
            {
                autoCloseBehavior.AutoCloseTime = AutoCloseTime;
                autoCloseBehavior.IsCloseByTouch = IsCloseByTouch;
            }
        }

        #endregion

        #region Private members

        private bool IsCloseByTouch => false;

        private TimeSpan AutoCloseTime => TimeSpan.FromSeconds(10);

        #endregion
    }
}
