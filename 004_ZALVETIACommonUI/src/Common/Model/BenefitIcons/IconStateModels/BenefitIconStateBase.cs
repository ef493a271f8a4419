/*
 * Base for benefit icon states: subclasses implement Accept for visitor dispatch and may override
 * IsEnabled.
 */
using Slots.Common.FeatureChecker;

namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public abstract class BenefitIconStateBase : IBenefitIconState
	{
		public abstract void Accept(IBenefitIconsStateVisitor visitor);

		public FeatureType VaultFeatureType { get; set; }

		public virtual bool IsEnabled { get; set; }
	}
}
