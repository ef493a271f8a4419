using System.Threading.Tasks;

namespace TelmeRia.Core.BaseGame.GameStateMachine
{
    /// <summary>Makes the spin request and gives the response it ends in.</summary>
    public interface ISpinRequestor<TResponse>
    {
        Task<TResponse> DoRequest();
    }
}
