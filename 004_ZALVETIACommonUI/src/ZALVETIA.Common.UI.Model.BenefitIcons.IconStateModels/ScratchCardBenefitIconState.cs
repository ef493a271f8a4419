using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The winner (scratch) card a benefit gives: its texts, and the custom icon it may set into a holder.
    /// </summary>
    public class ScratchCardBenefitIconState : BenefitIconStateBase
    {
        public bool ShouldShowCustomIcon { get; set; }

        public Func<ContainerNode, CancellationToken, Task> SetIconToHolder { get; set; }

        public string IconTitle { get; set; }

        public string IconDescription { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
