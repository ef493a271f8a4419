/*
 * Exposes a jackpot wheel as three state-machine states for init, start and end, plus a read-only
 * target angle and a settable current angle, and fills it from win info under a parent node.
 */
using System;
using ZALVETIA.Common.Model.Jackpot;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UserInterface.Jackpot
{
    public interface IJackpotWheel: IDisposable
    {
        AbstractState WheelStartState { get; }

        AbstractState WheelEndState { get; }

        AbstractState WheelInitState { get; }
        
        
        float TargetAngle { get; }
        
        float CurrentAngle { get; set; }
      
        void InitializeData(ContainerNode parent, JackpotWinInfo winInfo); 
    }
}
