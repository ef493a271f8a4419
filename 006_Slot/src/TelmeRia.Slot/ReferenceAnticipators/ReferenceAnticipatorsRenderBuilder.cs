using Monosyne;

namespace TelmeRia.Slot.ReferenceAnticipators
{
    /// <summary>
    /// Makes the node that draws the reference anticipators.
    /// </summary>
    public static class ReferenceAnticipatorsRenderBuilder
    {
        public static IReferenceAnticipatorsRender GetReferenceAnticipatorsRender(Game game)
        {
            return new ReferenceAnticipatorsRenderNode(game);
        }
    }
}
