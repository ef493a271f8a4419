/// <summary>
/// Plain value type grouping four unsigned 32-bit fields named A through D.
/// </summary>
struct ABCDStruct
{
    public uint A;
    public uint B;
    public uint C;
    public uint D;
}
