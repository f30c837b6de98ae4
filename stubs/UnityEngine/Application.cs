// Stand-in for the Unity engine: the application, the debug log and the Android activity. The
// activity is not there: each call to it is logged with its method name.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor => false;

		public static int loadedLevel => Engine.loadedLevel;

		/// <summary>The scene is loaded at the start of the next frame.</summary>
		public static void LoadLevel (int index)
		{
			if (index >= 0 && index < Engine.scenes.Count)
				Engine.pendingLevel = index;
			else
				Debug.LogError ("no scene " + index);
		}

		public static void LoadLevel (string name) => LoadLevel (Engine.scenes.FindIndex (s => s.name == name));

		public static void Quit ()
		{
			Engine.Log (null, "quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Engine.Log (null, "log " + message);

		public static void LogError (object message) => Engine.Log (null, "error " + message);
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject (string className)
		{
			this.className = className;
		}

		public T GetStatic<T> (string fieldName) => (T)(object)new AndroidJavaObject (fieldName);

		public void Call (string methodName, params object[] args) => Engine.Log (null, className + " call " + methodName);

		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
