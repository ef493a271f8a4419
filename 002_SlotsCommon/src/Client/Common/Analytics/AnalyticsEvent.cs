/*
 * Holds a read-only category and name pair; Analytics builds one directly when it logs the
 * auto-spin count under "Free Spins".
 */
namespace Slots.Common.Analytics
{
    public class AnalyticsEvent
    {
        private readonly string _category;
        private readonly string _name;

        public AnalyticsEvent(string category, string name)
        {
            _category = category;
            _name = name;
        }

        public string Category
        {
            get { return _category; }
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
