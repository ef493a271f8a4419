/*
 * Season with an id, its next chapters and an end time stored as a long.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceSeasonDto
    {
        public long Id { get; set; }
        public IList<PalaceNextChapterDTO> Chapters { get; set; }
        public long EndTime { get; set; }
    }
}
