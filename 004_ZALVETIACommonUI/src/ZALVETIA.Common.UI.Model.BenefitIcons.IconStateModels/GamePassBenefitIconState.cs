using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The game pass a benefit gives: which game's and for how many minutes.
    /// </summary>
    public class GamePassBenefitIconState : BenefitIconStateBase
    {
        public BenefitIconType BenefitIconType { get; set; }

        public string GameId { get; set; }

        public long DurationMinutes { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
