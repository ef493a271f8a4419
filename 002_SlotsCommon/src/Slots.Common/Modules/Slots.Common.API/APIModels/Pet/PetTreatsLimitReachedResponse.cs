/*
 * Immutable flag telling whether the treats limit was reached.
 */
namespace Slots.Common.API.Model.Pet
{
    public class PetTreatsLimitReachedResponse
    {
        public bool TreatsLimitReached { get; }

        /// <summary>
        /// The only place the flag is set.
        /// </summary>
        public PetTreatsLimitReachedResponse(bool treatsLimitReached)
        {
            TreatsLimitReached = treatsLimitReached;
        }
    }
}
