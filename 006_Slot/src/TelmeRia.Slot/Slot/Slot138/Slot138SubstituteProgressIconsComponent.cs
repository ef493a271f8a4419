using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;

namespace TelmeRia.Slot.Slot.Slot138
{
    /// <summary>
    /// The fairy, hat, smoking pipe and horseshoe icons in the win lines turn into the leprechaun, as the wilds turn into
    /// their substitutes (Slot138Constants' ids to the leprechaun: a guess of what they stand for).
    /// </summary>
    internal class Slot138SubstituteProgressIconsComponent : Slot134SubstituteWildComponent
    {
        public Slot138SubstituteProgressIconsComponent(Slot138WildInWinLinesFinder iconFinder)
            : base(iconFinder, new ProgressIconsHolder())
        {
        }

        private class ProgressIconsHolder : Slot134BaseSubstituteIconsHolder
        {
            protected override Dictionary<int, int> SubstituteIcons { get; } = new Dictionary<int, int>
            {
                { Slot138Constants.FairyToLeprechaunId, Slot138Constants.LeprechaunId },
                { Slot138Constants.HatToLeprechaunId, Slot138Constants.LeprechaunId },
                { Slot138Constants.SmokingPipeToLeprechaunId, Slot138Constants.LeprechaunId },
                { Slot138Constants.HorseshoeToLeprechaunId, Slot138Constants.LeprechaunId }
            };
        }
    }
}
