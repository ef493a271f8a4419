
namespace Slots.Common.Infra
{
    /// <summary>
    /// Представляет контент с данными элементов годов для календаря
    /// </summary>
    public class YearCalendarItemsContent : AbstractCalendarItemsContent
    {
        private const int MinimumAge = 18;
        private const int StartYear = 1900;
    }
}
