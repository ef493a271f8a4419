/*
 * Switches an icon between a pocket state and a regular state.
 */
namespace Slots.Common.RewardsCommon
{
    public interface IIconPocketStates
    {
        void SetPocketState();
        void SetRegularState();
    }
}
