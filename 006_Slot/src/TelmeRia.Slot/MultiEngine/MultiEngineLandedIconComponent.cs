using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The landed icons of a multi engine slot: the given icons get their landing and repeated animations on the
    /// icon model of every reel engine (the base does the
    /// environment's own icon model).
    /// </summary>
    public class MultiEngineLandedIconComponent : LandedIconComponent
    {
        private readonly IList<int> _iconIndexes;

        public MultiEngineLandedIconComponent(IList<int> iconIndexes, string repeatedAnimName, params string[] additionalAnimations)
            : base(iconIndexes, repeatedAnimName, additionalAnimations)
        {
            _iconIndexes = iconIndexes;
        }

        public override void Initialize()
        {
            base.Initialize();

            if (!(MachineEnvironment is MultiEngineMachineEnvironment environment) || environment.MultiIconModels == null
                || _iconIndexes == null)
            {
                return;
            }

            foreach (var iconModel in environment.MultiIconModels)
            {
                if (iconModel == MachineEnvironment.IconModel)
                {
                    continue;
                }

                foreach (var iconId in _iconIndexes)
                {
                    ProcessIcon(iconId, iconModel);
                }
            }
        }
    }
}
