/*
 * Supplies a user agent string and has an asynchronous Initialize step.
 */
namespace Slots.Common.Utils.Http
{
    using System.Threading.Tasks;

    public interface IUserAgentProvider
    {
        string UserAgent { get; }

        Task Initialize();
    }
}
