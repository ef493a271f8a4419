/*
 * nameof makes each value equal its member name, so Base is the string Base, and renaming a member
 * changes its value.
 */
namespace TelmeRia.Shared.ExternalBonusGame
{
    public static class ExternalBonusDecorators
    {
        public const string Base = nameof(Base);
        public const string FooterBlock = nameof(FooterBlock);
        public const string ResetState = nameof(ResetState);
        public const string Recovery = nameof(Recovery);
    }
}
