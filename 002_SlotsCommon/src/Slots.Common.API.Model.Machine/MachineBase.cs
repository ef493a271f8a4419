/*
 * Generic forms of the spin and start-game responses. They expose the result as a concrete
 * SpinResult subtype but keep it in the base property, so both views read the same value.
 */
namespace Slots.Common.API.Model.Machine
{
    public class SpinGameResponse<TSpinResult> : SpinGameResponse where TSpinResult : SpinResult
    {
        public new TSpinResult spinResult
        {
            // Casts on every read, so a stored result of another SpinResult type throws
            // InvalidCastException here.
            get => (TSpinResult) base.spinResult;
            set => base.spinResult = value;
        }
    }

    public class StartGameResponse<TSpinResult> : StartGameResponse where TSpinResult : SpinResult
    {
        public new TSpinResult lastSpinResult
        {
            get => (TSpinResult) base.lastSpinResult;
            set => base.lastSpinResult = value;
        }
    }
}
