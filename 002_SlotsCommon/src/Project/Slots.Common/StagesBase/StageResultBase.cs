/*
 * Base stage result carrying no data; Empty is a shared instance.
 */
namespace Slots.Common.StagesBase
{
    public class StageResultBase
    {
        public static readonly StageResultBase Empty = new StageResultBase();
    }
}
