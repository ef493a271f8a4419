namespace System.Runtime.CompilerServices;

/// <summary>
/// Indicates that a <see langword="struct"/> type is a read-only struct.
/// </summary>
/// <remarks>
/// This class is not meant to be imported by user code: it is used exclusively by the C# compiler to emit metadata about
/// <see langword="readonly"/> <see langword="struct"/> types, so that the compiler can use that information going forward.
/// </remarks>
internal sealed class IsReadOnlyAttribute : Attribute
{
}
