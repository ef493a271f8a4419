/*
 * Benefit icon state holding a boost value and a duration, which Accept routes to the visitor.
 */
using System;

namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class PetProgressBoostBenefitIconState : BenefitIconStateBase
	{
		public double Value { get; set; }

		public TimeSpan Duration { get; set; }

		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
