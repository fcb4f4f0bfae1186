using System;
using Platform;

namespace Japanese.Host
{
    /// <summary>
    /// Does what the Android activity would: starts the app on the stand-in platform, then prints what
    /// the first screen shows.
    /// </summary>
    class Program
    {
        static int Main()
        {
            Phone.Start();
            Console.Write(Phone.Screen());
            return 0;
        }
    }
}
