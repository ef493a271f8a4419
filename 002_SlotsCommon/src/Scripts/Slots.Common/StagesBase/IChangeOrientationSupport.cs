/*
 * Lets a stage report which OrientationInPortrait value applies to it.
 */
namespace Slots.Common.StagesBase
{
    public interface IChangeOrientationSupport
    {
        OrientationInPortrait OrientationInPortrait { get; }
    }
}
