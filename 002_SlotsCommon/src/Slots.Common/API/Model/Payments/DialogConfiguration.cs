/*
 * Holds three untyped object properties (image URL, title, description) with no logic of its own.
 */
namespace Slots.Common.API.Model.Payments
{
    public class DialogConfiguration
    {
        public object ImageUrl { get; set; }
        public object Title { get; set; }
        public object Description { get; set; }
    }
}
