// Stand-in for the maker's OneConnect sign-in SDK (plain): there is no OneConnect account on this machine,
// so sign-in succeeds only for the test user whose token the setting LANTAVEX_ONECONNECT_TOKEN names;
// else it reports that the user cancelled, as the SDK does when its sign-in page is closed.
using System;
using System.Threading.Tasks;
using OneConnect.Exceptions;

namespace OneConnect
{
    // The signed-in OneConnect user: the token that the user service logs in with.
    public class OneConnectId
    {
        public OneConnectId(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public interface IOneConnect
    {
        Task<OneConnectId> Authenticate();
        Task Logout();
    }

    public class OneConnectClient : IOneConnect
    {
        private OneConnectId _signedIn;

        public Task<OneConnectId> Authenticate()
        {
            if (_signedIn == null)
            {
                var token = Environment.GetEnvironmentVariable("LANTAVEX_ONECONNECT_TOKEN");
                if (string.IsNullOrEmpty(token))
                {
                    return Task.FromException<OneConnectId>(new OneConnectUserCanceledException("OneConnect sign-in is not available on this device"));
                }

                _signedIn = new OneConnectId(token);
            }

            return Task.FromResult(_signedIn);
        }

        public Task Logout()
        {
            _signedIn = null;
            return Task.CompletedTask;
        }
    }
}

namespace OneConnect.Exceptions
{
    public class OneConnectUserCanceledException : Exception
    {
        public OneConnectUserCanceledException(string message) : base(message)
        {
        }
    }
}
