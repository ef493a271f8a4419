/*
 * Describes one tutorial step by its position and step data. The step data holds a data-type
 * string, untyped data and an optional reward of a SKU id and amount.
 */
using Slots.Common.Authentication.Model;
using Slots.Common.PaymentsV2;

namespace Slots.Common.API.Model.Tutorial
{
    public class TutorialStepResponse
    {
        public int Position { get; set; }
        public StepData StepData { get; set; }
    }
    public class StepData 
    {
        public string DataType { get; set; }        
        /// <summary>
        /// Typed as object, so its shape is not fixed by this class.
        /// </summary>
        public object Data { get; set; }
        public TutorialReward Reward { get; set; }
    }
    /// <summary>
    /// Holds a named coin prize together with a day count.
    /// </summary>
    public class WinningAmount {
        public string Name { get; set; }
        public double CoinPrize { get; set; }
        public int Days { get; set; }
    }
    public class TutorialReward
    {
        public SkuId SkuId { get; set; }
        public double Amount { get; set; }
        /// <summary>
        /// Like HistoryData, this is untyped, so consumers must cast or inspect it.
        /// </summary>
        public object SkuData { get; set; }
        public object HistoryData { get; set; }
    }

    /// <summary>
    /// Walkthrough step fields; the nullable Sequence can be absent.
    /// </summary>
    public class WalkthroughStepData
    {
        public int? Sequence { get; set; }
        public string TutorialType { get; set; }
        public string Trigger { get; set; }
        public string Action { get; set; }
        public string InitialAction { get; set; }
    }
}
