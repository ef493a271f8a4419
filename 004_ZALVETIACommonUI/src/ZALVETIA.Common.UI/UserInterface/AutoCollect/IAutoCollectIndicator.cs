/*
 * Disposable auto-collect indicator that shows, hides and raises Clicked.
 */
using System;

namespace ZALVETIA.Common.UserInterface.AutoCollect
{
    public interface IAutoCollectIndicator : IDisposable
    {
        event Action Clicked;

        void Show();

        void Hide();
    }
}
