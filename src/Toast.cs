using UnityEngine;
public class Toast {

    public static int LENGTH_SHORT = 0x0;
    public static int LENGTH_LONG = 0x1;

    public static void showText(string message, int duration) {		
		// Creating the Java object shows the notice; it only works on Android.
		AndroidJavaObject v0 = new AndroidJavaObject("admob.admob", new object[] { message, duration });
		v0.Dispose();

        return;
    }
}
