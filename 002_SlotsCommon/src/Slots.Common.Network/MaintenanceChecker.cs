/*
 * Asks the maintenance API whether maintenance mode is on and how many seconds remain. It logs
 * AppException failures and falls back to not-in-maintenance and zero seconds.
 */
using System.Threading.Tasks;
using Core;
using Slots.Common.API;
using Slots.Common.Models;

namespace Slots.Common.Network
{
    public class MaintenanceChecker
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(typeof(MaintenanceChecker).Name);

        private readonly MaintenanceApi _api;

        public MaintenanceChecker(MaintenanceApi api)
        {
            _api = api;
        }

        public async Task<bool> CheckMaintenanceModeAsync()
        {
            // The "false" default means a failed request reads as not in maintenance.
            string response = "false";
            try
            {
                response = await _api.RequestMaintenanceFlag();
            }
            catch (AppException e)
            {
                Log.Warn("Maintenance checking FAIL", e);
            }

            // The match ignores case, so "TRUE" counts as on, while null or any other text counts
            // as off.
            return response != null && response.Equals("true", System.StringComparison.OrdinalIgnoreCase);
        }

        public async Task<int> GetMaintenanceSecondsLeft()
        {
            try
            {
                return (new MaintenanceSecondsLeft(await _api.RequestMaintenanceDurationLeft())).SecondsLeft;
            }
            catch (AppException e)
            {
                Log.Warn("Maintenance seconds left reading FAIL", e);
            }

            return 0;
        }
    }
}
