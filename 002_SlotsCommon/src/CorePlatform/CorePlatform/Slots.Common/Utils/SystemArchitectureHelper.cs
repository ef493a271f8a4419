using System;

namespace Slots.Common.Utils
{
    /// <summary>
    /// Specifies how to correctly request the system architecture type.
    /// </summary>
    /// <remarks> 
    /// <para> 
    /// This helper should be used in place of System.Environment.Is64BitOperatingSystem.
    /// so checking the process type does not work in many cases: 
    /// for instance if a 32-bit ( x86 ) process is running on a 64-bit Windows.
    /// </para>
    /// <para> 
    /// Also, this helper does not check process or operating system limits. 
    /// So it checks the application type, not the process.
    /// It can return a 32-bit application even though it is launched on 64-bit Windows.
    /// As well, it can return a 64-bit application 
    /// even though a process that is running the application has 32-bit limits.
    /// In last cases the issue can be with loading of a 32-bit native dynamic library
    /// or accessing a registry in the Wow64 virtual key.
    /// </para>
    /// </remarks>
	public static class SystemArchitectureHelper
	{
		public static SystemArchitectureType Value
		{
			get
			{
                #pragma warning disable 0218
				if ( IntPtr.Size == 4 )
				{
                    return SystemArchitectureType.x32;
				}
				if ( IntPtr.Size == 8 )
                {
                    return SystemArchitectureType.x64;
				}
                #pragma warning restore 0218

                return SystemArchitectureType.unknown;
			}
		}
	}
}
