// Stand-in for Unity's Android JNI bridge and the device behind it: android.os.Build answers from a host setting; calls into the native plugins are logged, and the plugins answer as a device without payment would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		static readonly List<string> names = new List<string>();

		static IntPtr Handle(string name)
		{
			if (!names.Contains(name)) names.Add(name);
			return new IntPtr(names.IndexOf(name) + 1);
		}

		static string NameOf(IntPtr handle) { return names[handle.ToInt32() - 1]; }

		public static IntPtr FindClass(string className) { return Handle(className); }
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return Handle(NameOf(clazz) + "." + name); }

		public static string GetStaticStringField(IntPtr clazz, IntPtr fieldID)
		{
			return NameOf(fieldID) == "android/os/Build.MANUFACTURER" ? StandIn.Host.Manufacturer : "";
		}
	}

	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}

		/// <summary>
		/// The game's native plugins answer through UnitySendMessage on a later frame, as on a
		/// device: the Huawei paid-app check refuses, the LY SDK initialises and answers every
		/// payment unpaid.
		/// </summary>
		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("JNI: " + className + "." + methodName + "(" + args.Length + " args)");
			if (className.EndsWith(".huawei.Main") && methodName == "Launch")
				StandIn.Host.SendLater("GlobalGO", "HuaweiOnPayResult", "false");
			else if (className.EndsWith(".lysdk.Main") && methodName == "Launch")
				StandIn.Host.SendLater("GameController", "LYOnInitResult", "CODE_INIT_SUCCESS");
			else if (className.EndsWith(".lysdk.Main") && methodName == "Pay")
				StandIn.Host.SendLater("GameController", "LYOnPayResult", "CODE_PAY_FAIL");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
