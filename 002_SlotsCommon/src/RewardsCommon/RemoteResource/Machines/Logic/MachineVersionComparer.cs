using System;
using RemoteResources;
using Slots.Common.RemoteResource.Machines.Model;

namespace Slots.Common.RemoteResource.Machines.Logic
{
    public class MachineVersionComparer : IVersionComparer<RemoteMachineResource>
    {
        private static Version EmptyVersion => new Version( 0, 0, 0, 0 );

        public int Compare(RemoteMachineResource resourceA, RemoteMachineResource resourceB)
        {
            string versionA = resourceA.ResourceVersion;
            string versionB = resourceB.ResourceVersion;
            return MachineVersionComparer.Compare(versionA, versionB);
        }

        public int CompareVersions( string versionA, string versionB )
        {
            return MachineVersionComparer.Compare( versionA, versionB );
        }

        public static int Compare( string versionA, string versionB )
        {
            if ( !Version.TryParse( versionA, out var versionParsedA) )
            {
                versionParsedA = EmptyVersion;
            }

            if ( !Version.TryParse( versionB, out var versionParsedB ) )
            {
                versionParsedB = EmptyVersion;
            }

            return Compare( versionParsedA, versionParsedB );
        }

        public static int Compare( Version a, Version b )
        {
            // Version reports an unspecified Build or Revision as -1. Without this rebuild, "1.2"
            // would sort before "1.2.0" because -1 is less than 0.
            a = GetVersionToCompare( a );
            b = GetVersionToCompare( b );

            // The sign follows Version.CompareTo: negative when a is older, 0 when equal, positive
            // when a is newer.
            return a.CompareTo( b );
        }

        private static Version GetVersionToCompare( Version v )
        {
            return new Version( SafeValue( v.Major ), SafeValue( v.Minor ), SafeValue( v.Build ), SafeValue( v.Revision ) );
        }

        private static int SafeValue( int value )
        {
            return value == -1 ? 0 : value;
        }
    }
}
