// Stands in for Microsoft.AppCenter's AppCenter.Start: nothing is sent anywhere; the secret and the
// services started are kept for tests to read.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static string AppSecret { get; private set; }

        public static List<Type> Services { get; } = new List<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            Services.AddRange(services);
        }
    }
}
