/*
 * Calendar reel content base: five visible items, names passed straight to the base.
 */
namespace Slots.Common.Infra
{
    public abstract class AbstractCalendarItemsContent : AbstractScrollItemsContent
    {
        public override int MaxVisibleCount => 5;

        protected AbstractCalendarItemsContent(string[] names) : base(names)
        {
        }
    }
}
