/*
 * Request body listing the feature ids whose indicators are wanted.
 */
namespace Slots.Common.API.Model.BoosterIndicator
{
    public class BoosterIndicatorRequest
    {
        public string[] featureIds;
    }
}
