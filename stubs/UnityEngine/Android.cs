// Stand-in for the phone reached through the engine's Java bridge (AndroidJavaClass,
// AndroidJavaObject): the activity's package manager answers getLaunchIntentForPackage with an
// object for an installed package and null otherwise.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>The packages installed on the phone; the host sets them at launch.</summary>
		public static readonly HashSet<string> InstalledPackages = new HashSet<string>();

		protected readonly string javaClass;

		public AndroidJavaObject(string className) { javaClass = className; }

		public T Call<T>(string methodName, params object[] args)
		{
			object result = null;
			if (methodName == "getPackageManager") result = new AndroidJavaObject("android.content.pm.PackageManager");
			if (methodName == "getLaunchIntentForPackage" && InstalledPackages.Contains((string)args[0]))
				result = new AndroidJavaObject("android.content.Intent");
			return (T)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject("android.app.Activity");
		}
	}
}
