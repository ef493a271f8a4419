namespace Slots.Common.Utils
{
    /// <summary>
    /// Describes main and additional thread to track where particular piece of code or method is executed.
    /// </summary>
    public enum ThreadType
    {
        Main,

        Game,

        Background
    }
}
