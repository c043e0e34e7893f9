// Stand-in for Fabric Crashlytics (crash reporting): a crash is a thrown exception, a non-fatal report
// an error in the log.
using System;
using UnityEngine;

namespace Fabric.Crashlytics
{
    public class Crashlytics
    {
        public static void Crash()
        {
            throw new Exception("Crashlytics: forced crash");
        }

        public static void ThrowNonFatal()
        {
            Debug.LogError("Crashlytics: non-fatal report");
        }
    }
}
