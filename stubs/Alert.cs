// Stand-in for the PaperPlaneTools native dialog plug-in: Show prints the alert with its buttons and
// keeps it as the one on screen; the host presses a button by its label, which runs its handler.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PaperPlaneTools {
public class Alert {
    public static Alert current;
    readonly string title;
    readonly List<(string label, Action handler)> buttons = new List<(string, Action)> ();

    public Alert (string title, string message) {
        this.title = title;
    }

    public Alert SetPositiveButton (string label, Action handler) {
        buttons.Add ((label, handler));
        return this;
    }

    public Alert SetNegativeButton (string label, Action handler) {
        return SetPositiveButton (label, handler);
    }

    public Alert SetNeutralButton (string label, Action handler) {
        return SetPositiveButton (label, handler);
    }

    public void Show () {
        current = this;
        Console.WriteLine ("alert: " + title + string.Concat (buttons.Select (b => " [" + b.label + "]")));
    }

    public static void Press (string label) {
        Alert alert = current;
        current = null;
        alert.buttons.First (b => b.label == label).handler ();
    }
}
}
