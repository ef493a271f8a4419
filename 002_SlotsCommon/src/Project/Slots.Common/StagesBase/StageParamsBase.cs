/*
 * Base stage parameters: a shared Empty instance and a new-session flag.
 */
namespace Slots.Common.StagesBase
{
    public class StageParamsBase
    {
        public static readonly StageParamsBase Empty = new StageParamsBase();
        public bool IsNewSession { set; get; }
    }
}
