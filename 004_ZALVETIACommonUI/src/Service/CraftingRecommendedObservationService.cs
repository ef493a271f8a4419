/*
 * Holds the recommended item id and whether that recommendation is shown or hidden, as plain
 * settable state with no checks. The id starts at 0 until SetRecommendedItemId is called.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting.Services
{
    public class CraftingRecommendedObservationService
    {
        private int _recommendedItemId;

        public void SetRecommendedItemId(int recommendedItemId)
        {
            _recommendedItemId = recommendedItemId;
        }

        public int GetRecommendedItemId()
        {
            return _recommendedItemId;
        }

        public void SetStateAsShown()
        {
            _currentRecommendedState = RecommendedStates.Shown;
        }

        public void SetStateAsHidden()
        {
            _currentRecommendedState = RecommendedStates.Hidden;
        }

        public RecommendedStates GetState()
        {
            return _currentRecommendedState;
        }

        /// <summary>
        /// Declared after the methods but initialised to Hidden, so GetState returns Hidden until
        /// SetStateAsShown or SetStateAsHidden is called.
        /// </summary>
        RecommendedStates _currentRecommendedState = RecommendedStates.Hidden;
    }
}
