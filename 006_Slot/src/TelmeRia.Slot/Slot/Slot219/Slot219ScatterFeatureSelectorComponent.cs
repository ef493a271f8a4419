using System.Collections.Generic;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.Slot.Slot178;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot219
{
    /// <summary>
    /// Slot 219's scatter game: slot 178's feature selector, on 219's selectable mini games (Slot219Constants: the
    /// scatter, the bonus reel's scatter and two more).
    /// </summary>
    internal class Slot219ScatterFeatureSelectorComponent : Slot178ScatterFeatureSelectorComponent
    {
        public Slot219ScatterFeatureSelectorComponent(IRespinHelper respinHelper, Slot178RegularAnimationIconComponent regularAnimationIconComponent,
            IList<int> scatterMiniGameIds, IStageHolder stageHolder)
            : base(respinHelper, regularAnimationIconComponent, scatterMiniGameIds, stageHolder)
        {
        }
    }
}
