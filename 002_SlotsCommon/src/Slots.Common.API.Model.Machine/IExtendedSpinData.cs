namespace Slots.Common.API.Model.Machine
{
    /// <summary>
    /// The machine's own data sent with a spin request (ExtendedSpinRequest.videoslotGameRequestData).
    /// </summary>
    public interface IExtendedSpinData
    {
    }
}
