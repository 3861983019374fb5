// Stand-in for Game Center as reached through Unity's Social API: no Game Center is reached here;
// a reported score is printed and answered as a success.
using System;

namespace UnityEngine {
public static class Social {
    public static void ReportScore (long score, string board, Action<bool> callback) {
        Console.WriteLine ("score: " + board + " " + score);
        callback (true);
    }
}
}
