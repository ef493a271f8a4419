namespace Slots.Common.StagesBase
{
    /// <summary>
    /// A popup of the V3 screens: content that the view context shows (modal, forced or queued) and that closes with a result.
    /// </summary>
    /// <typeparam name="T">The type of the result passed when the popup closes.</typeparam>
    public interface IPopupV3<T> : IContentViewWithResult<T>
    {
    }
}
