/*
 * Static utilities: an in-place array shuffle, a signed angle between vectors, and Android calls
 * through JNI into Java classes.
 */
using UnityEngine;

public static class Helpers {

	public static void ShuffleArray<T>(T[] arr) {
		// Fisher–Yates shuffle: position i swaps with a random index from 0 to i, since the int
		// Random.Range excludes its upper bound. Arrays of length 0 or 1 stay unchanged.
		for (int i = arr.Length - 1; i > 0; i--) {
			int r = Random.Range(0, i+1);
			T tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
		
	}

	public static float GetAngle(Vector2 v1, Vector2 v2){
		// The z of the 2D cross product gives the sign: (1,0) to (0,1) yields +90 and the reverse
		// yields -90. Mathf.Sign returns 1 for zero, so opposite vectors give +180.
		float sign = Mathf.Sign (v1.x * v2.y - v1.y * v2.x);
		return Vector2.Angle(v1, v2) * sign;
	}

	public static string GetManufacturer()
	{
		System.IntPtr buildClass = AndroidJNI.FindClass("android/os/Build");
		System.IntPtr manufacturerField = AndroidJNI.GetStaticFieldID(buildClass, "MANUFACTURER", "Ljava/lang/String;");
		return AndroidJNI.GetStaticStringField(buildClass, manufacturerField);
	}
	public static void InitLYSDK(){
		// Each of these calls fetches the current Unity activity and invokes a static method on
		// the named Java class.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass ts = new AndroidJavaClass ("com.altano.lysdk.Main");
		ts.CallStatic("Launch",new object[]{jo});
	}
	
	public static void ExitLYSDK(){
		AndroidJavaClass ts = new AndroidJavaClass ("com.altano.lysdk.Main");
		ts.CallStatic("exit");
	}

	public static void PayLYSDK(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass ts = new AndroidJavaClass ("com.altano.lysdk.Main");
  		ts.CallStatic("Pay",new object[]{jo,300});
		
	}

	public static void InitHuaweiSDK(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass ts = new AndroidJavaClass ("com.altano.huawei.Main");
		ts.CallStatic("Launch",new object[]{jo});
	
		
	}

}
