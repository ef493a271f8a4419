namespace TelmeRia.Shared.Maas.Api.Dto
{
    /// <summary>
    /// The body of a power play spin request: the spin's bet itself, as the power play is played at a bet of its own.
    /// </summary>
    public class MaasPowerPlaySpinRequest : DefaultMaasSpinRequestBase
    {
        public long bet { get; set; }
    }
}
