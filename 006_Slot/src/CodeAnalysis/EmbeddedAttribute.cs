using System;

namespace Microsoft.CodeAnalysis;

/// <summary>
/// Indicates that a type has been synthesized.
/// This class is not intended to be referenced in your code.
/// </summary>
internal sealed class EmbeddedAttribute : Attribute
{
}
