// Stand-in for the Firebase analytics service: each event is printed, nothing is sent.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, long parameterValue)
        {
            Console.WriteLine("[analytics] " + name + " " + parameterName + "=" + parameterValue);
        }
    }
}
