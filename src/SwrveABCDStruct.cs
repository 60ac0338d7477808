/// <summary>
/// Internal struct of four unsigned 32-bit fields, named A to D.
/// </summary>
internal struct SwrveABCDStruct
{
    public uint A;
    public uint B;
    public uint C;
    public uint D;
}
