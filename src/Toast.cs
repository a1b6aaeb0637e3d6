/*
 * Constructs the named Java class with the message and duration as arguments, then releases the
 * Java reference.
 */
using UnityEngine;
public class Toast {

    public static int LENGTH_SHORT = 0;
    public static int LENGTH_LONG = 1;

    public static void showText(string message, int duration) {		
		AndroidJavaObject toastObject = new AndroidJavaObject("admob.admob", new object[] { message, duration });
		toastObject.Dispose();
    }
}
