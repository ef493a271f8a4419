/*
 * Disposable controller that gets a status through Init, exposes Available, and raises Update.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.Popups.StampCard
{
    public interface IStampCardBenefitController : IDisposable
    {
        bool Available { get; }  
        
        event Action Update;
        
        void Init(StampCardBenefitStatus status);
    }
}
