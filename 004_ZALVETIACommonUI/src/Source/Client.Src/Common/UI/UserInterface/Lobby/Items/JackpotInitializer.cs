/*
 * Creates the lobby jackpot counter control on the first pool update, adds it to the holder, and
 * passes each prize to the setter for its pool.
 */
using ZALVETIA.Common.UI.Model.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using Monosyne.Scene.V3;
using System;

namespace ZALVETIA.Common.UserInterface.Lobby.Items
{
    public class JackpotInitializer : IJackpotInitializer
    {
        private readonly ContainerNode _jackpotHolder;
        private readonly Func<IJackpotLobbyCounterControl> _controlFactory;
        private IJackpotLobbyCounterControl _control;

        public JackpotInitializer(ContainerNode jackpotHolder, Func<IJackpotLobbyCounterControl> controlFactory)
        {
            _jackpotHolder = jackpotHolder;
            _controlFactory = controlFactory;
        }

        public void SetJackpotPool(JackpotPoolName poolName, double prize)
        {
            // Without a holder, the control is never created and every update is ignored.
            if (_jackpotHolder == null) return;

            if (_control == null)
            {
                _control = _controlFactory();

                // A null from the factory adds nothing, so the factory is called again on the next
                // update.
                if (_control == null) return;

                _jackpotHolder.AddChild(_control.SceneNode);
            }

            // Pool names other than these five are ignored without any error.
            switch (poolName)
            {
                case JackpotPoolName.Minor:
                    _control.SetMinorPrizePool(prize);
                    break;
                case JackpotPoolName.Major:
                    _control.SetMajorPrizePool(prize);
                    break;
                case JackpotPoolName.Grand:
                    _control.SetGrandPrizePool(prize);
                    break;
                case JackpotPoolName.Super:
                    _control.SetSuperPrizePool(prize);
                    break;
                case JackpotPoolName.Ultimate:
                    _control.SetUltimatePrizePool(prize);
                    break;
            }
        }
    }
}
