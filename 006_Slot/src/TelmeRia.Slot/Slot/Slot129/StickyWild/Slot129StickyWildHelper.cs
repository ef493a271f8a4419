namespace TelmeRia.Slot.Slot.Slot129
{
    /// <summary>The sticky wild of slot 129's family (140): the base one, with the icon id its module gives.</summary>
    public class Slot129StickyWildHelper : BaseStickyWildHelper
    {
        public Slot129StickyWildHelper(int stickyWildId) : base(stickyWildId)
        {
        }
    }
}
