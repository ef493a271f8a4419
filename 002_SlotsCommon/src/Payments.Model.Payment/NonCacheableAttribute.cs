/*
 * Declares an attribute with no members, so it works only as a marker.
 */
namespace Slots.Common.Payments.Model.Payment
{
    using System;

    public class NonCacheableAttribute : Attribute
    {
    }
}
