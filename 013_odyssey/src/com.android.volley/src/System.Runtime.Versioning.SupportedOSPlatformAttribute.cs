/*
 * Declares a platform-support attribute that can be applied several times to assemblies, types and
 * members. Because it is conditional on the symbol "NEVER", compilation drops every use of it
 * unless that symbol is defined.
 */
namespace System.Runtime.Versioning {
	[global::System.Diagnostics.Conditional ("NEVER")]
	[global::System.AttributeUsage (
		global::System.AttributeTargets.Assembly |
		global::System.AttributeTargets.Module |
		global::System.AttributeTargets.Class |
		global::System.AttributeTargets.Struct |
		global::System.AttributeTargets.Constructor |
		global::System.AttributeTargets.Method |
		global::System.AttributeTargets.Property |
		global::System.AttributeTargets.Event,
		AllowMultiple = true, Inherited = false)]
	internal sealed class SupportedOSPlatformAttribute : global::System.Attribute {
		/// <summary>
		/// The platform name is accepted and then discarded; no field keeps it.
		/// </summary>
		public SupportedOSPlatformAttribute (string platformName)
		{
		}
	}
}
