/*
 * Holds one bet's chip list for the dance board game and offers a shared Empty item with two
 * default chips.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.API.Model.Machine.Features.DanceBoardGame;

namespace Slots.Common.API.Model.Machine
{
    public class BetDanceBoardGameItem
    {
        public const int FirstChipDefaultId = 0;
        public const int SecondChipDefaultId = 1;

        public const int FirstChipDefaultPosition = 0;
        public const int SecondChipDefaultPosition = 12;
        
        public int BetId { get; set; }
        
        public IList<ChipItem> ChipDanceBoardGameMessages { get; set; }

        /// <summary>
        /// Uses BetId -1 with chip 0 at position 0 and chip 1 at position 12, both with
        /// availableStep false. readonly fixes only the reference, so the list and chips stay
        /// mutable and are shared by every reader of Empty.
        /// </summary>
        public static readonly BetDanceBoardGameItem Empty = new BetDanceBoardGameItem
        {
            BetId = -1,
            ChipDanceBoardGameMessages = new List<ChipItem>
            {
                new ChipItem
                {
                    availableStep = false,
                    ChipId = FirstChipDefaultId,
                    currentPosition = FirstChipDefaultPosition
                },
                new ChipItem
                {
                    availableStep = false,
                    ChipId = SecondChipDefaultId,
                    currentPosition = SecondChipDefaultPosition
                }
            }
        };
    }
}
