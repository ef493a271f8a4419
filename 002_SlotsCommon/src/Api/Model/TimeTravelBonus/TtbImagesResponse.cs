/*
 * List of event images, each pairing an integer id with an image URL.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.TimeTravelBonus
{
    public class TtbImagesResponse
    {
        public List<TtbEventImage> eventImages { get; set; }
    }

    public class TtbEventImage
    {
        public int id { get; set; }
        public string imageUrl { get; set; }
    }
}
