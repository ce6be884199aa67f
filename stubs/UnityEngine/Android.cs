// Stand-in for the engine's bridge to Android's Java classes. Off Android it throws, as the
// engine does; with Application.platform set to Android it plays the device's part and keeps
// each call ("className.method") in AndroidJavaClass.Calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        /// <summary>Every static call made while the platform was Android.</summary>
        public static readonly List<string> Calls = new List<string>();
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args)
        {
            if (Application.platform != RuntimePlatform.Android)
                throw new PlatformNotSupportedException("AndroidJavaClass " + className + " is only available on Android.");
            Calls.Add(className + "." + methodName);
        }

        /// <summary>The device keeps no Java reference for the stand-in, so there is none to release.</summary>
        public void Dispose() { }
    }
}
