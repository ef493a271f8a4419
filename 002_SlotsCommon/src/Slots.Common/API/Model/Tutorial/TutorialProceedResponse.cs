/*
 * Carries per-step reward results from advancing a tutorial. Each result has a SKU id and string
 * result and status fields.
 */
using System.Collections.Generic;
using Slots.Common.PaymentsV2;

namespace Slots.Common.API.Model.Tutorial
{
    public class TutorialProceedResponse
    {
        public IEnumerable<StepRewardResult> StepRewardResults { get; set; }
    }

    public class StepRewardResult
    {
        public SkuId SkuId { get; set; }
        public string Result { get; set; }
        public string Status { get; set; }
    }
}
