/*
 * Album configuration: path length and step options, each mapping a source value to a step value.
 * It also has a flat coin finish reward and a structured FinishRewardResponse.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Album
{
    public class ConfigResponse
    {
        public int PathLength { get; set; }
        public ICollection<StepOption> StepOptions { get; set; }
        public long FinishCoinsReward { get; set; }
        public FinishRewardResponse FinishReward { get; set; }
    }

    public class StepOption
    {
        public int OptionId { get; set; }
        public int SourceValue { get; set; }
        public int StepValue { get; set; }
    }
}
