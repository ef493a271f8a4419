/*
 * Declares NullableAttribute, which holds nullability flags as a byte array. It may appear at most
 * once per target and is not inherited.
 */
namespace System.Runtime.CompilerServices;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
internal sealed class NullableAttribute : Attribute
{
    public readonly byte[] NullableFlags;

    public NullableAttribute(byte flag)
    {
        // Wraps the single flag in a one-element array through a collection expression, which
        // needs C# 12.
        NullableFlags = [flag];
    }

    public NullableAttribute(byte[] flags)
    {
        // Stores the given array reference as it is, so later changes to that array show through
        // NullableFlags.
        NullableFlags = flags;
    }
}
