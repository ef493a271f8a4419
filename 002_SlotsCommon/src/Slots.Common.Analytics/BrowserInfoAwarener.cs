namespace Slots.Common.Analytics
{
    /// <summary>
    /// The browser that the game runs in, for the analytics' ambient fields: the native app runs in none, so
    /// both are empty.
    /// </summary>
    public class BrowserInfoAwarener : IBrowserInfoAwarener
    {
        public string BrowserType => string.Empty;

        public string BrowserVersion => string.Empty;
    }
}
