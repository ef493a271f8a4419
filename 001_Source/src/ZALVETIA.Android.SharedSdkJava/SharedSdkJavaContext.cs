using System;
using Android.Runtime;
using Java.Interop;

namespace ZALVETIA.Android.SharedSdkJava
{
	// Binding of the shared SDK's Java context (the files/cache folders, user agent, platform and API level that the
	// native shared SDK asks for); the Java class does the work, so with no Java VM here its calls return defaults.
	[global::Android.Runtime.Register ("com/zalvetia/sharedsdk/SharedSdkJavaContext", DoNotGenerateAcw=true)]
	public class SharedSdkJavaContext : global::Java.Lang.Object
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalvetia/sharedsdk/SharedSdkJavaContext", typeof (SharedSdkJavaContext));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected SharedSdkJavaContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SharedSdkJavaContext (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
		}
	}
}
