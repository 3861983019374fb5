// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network is reached here. A rewarded
// video is ready unless the host says not; showing it plays nothing and answers with the result the
// host chose.
using System;

namespace UnityEngine.Advertisements {
public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions {
    public Action<ShowResult> resultCallback;
}

public static class Advertisement {
    public static ShowResult result = ShowResult.Finished;
    public static bool ready = true;

    public static bool IsReady (string placementId) {
        return ready;
    }

    public static void Show (string placementId, ShowOptions showOptions) {
        Console.WriteLine ("ad: " + placementId + " " + result);
        showOptions.resultCallback (result);
    }
}
}
