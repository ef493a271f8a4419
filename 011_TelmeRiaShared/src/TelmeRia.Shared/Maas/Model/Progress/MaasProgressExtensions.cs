namespace TelmeRia.Shared.Maas.Model.Progress
{
    // Whether a progression has reached its size: as the state kept, or after a spin's update (its total).
    public static class MaasProgressExtensions
    {
        private const double Tolerance = 0.0001;

        public static bool IsCompleted(this MaasProgressStateItem state)
        {
            return state.Size - state.Current < Tolerance;
        }

        public static bool IsCompleted(this MaasProgressUpdateItem update, double size)
        {
            return size - update.Total < Tolerance;
        }
    }
}
