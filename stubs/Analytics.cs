// Stand-in for Unity Analytics (UnityEngine.Analytics): no service is reached here; each custom
// event is printed with its parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics {
public static class Analytics {
    public static void CustomEvent (string customEventName, IDictionary<string, object> eventData) {
        Console.WriteLine ("event: " + customEventName + string.Concat (eventData.Select (p => " " + p.Key + "=" + p.Value)));
    }
}
}
