/*
 * Holds the last server balance; only Update changes it, and it overwrites unconditionally.
 */
namespace Slots.Common
{
    public class ServerBalanceVerificationInfo
    {
        public long Balance { get; private set; }

        public void Update(long newServerBalance)
        {
            Balance = newServerBalance;
        }
    }
}
