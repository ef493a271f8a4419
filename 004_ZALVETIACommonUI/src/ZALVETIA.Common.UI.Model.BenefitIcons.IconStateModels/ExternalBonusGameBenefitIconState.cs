/*
 * The icon and the texts are not stored here but produced on demand by the two delegates the
 * creator passes in. Each Get call invokes its delegate again, with no caching at this level.
 * Accept passes the object to the visitor's matching Visit overload.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.Screen;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The external bonus game a benefit gives: the game makes its icon and its texts (name, picks, duration).
    /// </summary>
    public class ExternalBonusGameBenefitIconState : BenefitIconStateBase
    {
        private readonly Func<Task<UiControl>> _getBenefitIcon;
        private readonly Func<Task<IList<string>>> _getBenefitText;

        /// <summary>
        /// Neither delegate is checked for null, so a null one throws only when its getter is
        /// called.
        /// </summary>
        public ExternalBonusGameBenefitIconState(Func<Task<UiControl>> getBenefitIcon, Func<Task<IList<string>>> getBenefitText)
        {
            _getBenefitIcon = getBenefitIcon;
            _getBenefitText = getBenefitText;
        }

        public Task<UiControl> GetBenefitIconAsync()
        {
            return _getBenefitIcon();
        }

        public Task<IList<string>> GetBenefitTextAsync()
        {
            return _getBenefitText();
        }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
