/*
 * Carries one contest's settings and standings as plain settable properties, with a nested enum
 * that tells a contest from a tournament.
 */
namespace Slots.Common.API.Model.Contests
{
    public class ClientContestInfo
    {
        public int subContestId { get; set; }
        
        public int rangeFrom { get; set; }
        
        public int rangeTo { get; set; }
        
        public long ttf { get; set; }
        
        public long duration { get; set; }
        
        public long jackpot { get; set; }
        
        public long eligibilityTh { get; set; }
        
        public long sortTh { get; set; }
        
        public long totalPlayersCount { get; set; }
        
        public string name { get; set; }
        
        public long passedEligibilityThreshold { get; set; }

        /// <summary>
        /// Left unset, this holds Contest, the enum's first member, because an enum field defaults
        /// to 0 and Contest is 0 while Tournament is 1.
        /// </summary>
        public ClientContestType contestType { get; set; }

        public enum ClientContestType
        {
            Contest, 
            Tournament
        }
    }
}
