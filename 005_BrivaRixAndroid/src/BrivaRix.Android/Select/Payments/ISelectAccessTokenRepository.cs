/*
 * Takes the latest session token so purchase extras can carry it.
 */
namespace ZALVETIA.Android.Select.Payments
{
    public interface ISelectAccessTokenRepository
    {
        void SetAccessToken(string token);
    }
}
