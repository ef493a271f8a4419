/*
 * Passes every dependency to BaseActionPlanBuilder and overrides only the anticipated-stop plan,
 * which it delegates to a static plan, so the builder holds no state of its own.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using Monosyne.Actions.Interval;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot105
{
    /// <summary>Texas Oil's action plans: an anticipated stop as TexasOilActionPlans.AnticipationSpinStop plays it (as Slot108's
    /// builder does), the rest BaseActionPlanBuilder's.</summary>
    class TexasOilActionPlanBuilder : BaseActionPlanBuilder
    {
        /// <summary>
        /// The parameter list mirrors the base constructor's one to one, so a new base dependency
        /// has to be added here too.
        /// </summary>
        public TexasOilActionPlanBuilder(ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer,
            string animationName, IList<IReelAnimationActivator> anticipatorActivator,
            IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<IconDescr> wildIcons, IWildEnumerator wildEnumerator)
            : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator)
        {
        }

        public override AbstractIntervalAction BuildStopAnticipatedSpinPlan(List<List<int>> viewReels, IAnticipationConfig anticipation, ISpinConfig config, IReelSoundModel sounds)
        {
            // Uses the inherited Engine and anticipatorActivator for the reel engine and the
            // anticipation activators.
            return TexasOilActionPlans.AnticipationSpinStop(Engine, viewReels, anticipation, config, anticipatorActivator, sounds);
        }
    }
}
