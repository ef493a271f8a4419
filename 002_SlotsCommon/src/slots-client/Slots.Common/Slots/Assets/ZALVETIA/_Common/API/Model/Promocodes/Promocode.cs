/*
 * Promocode adds an image URL string to the members it inherits from PromocodeBase.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Promocodes
{
    public class Promocode : PromocodeBase
    {
        public string imageUrl { get; set; }
    }
}
