using System;

namespace TelmeRia.Shared.Maas.Api.Dto.Attributes
{
    // Marks a Maas DTO that is created empty when the server leaves it out (a corner case of the payload).
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
    public sealed class AutoInitCornerCaseAttribute : Attribute
    {
    }
}
