// Stand-in for the Tapjoy SDK (TapjoyUnity): no Tapjoy server is here, so it is never connected;
// it fetches and draws no content, and prints one line for the content it would show.
using System;

namespace TapjoyUnity {
    public static class Tapjoy {
        public static bool IsConnected {
            get { return false; }
        }
    }

    public class TJPlacement {
        public static event Action<TJPlacement> OnRequestSuccess, OnContentShow, OnContentDismiss;
        public static event Action<TJPlacement, string> OnRequestFailure;
        static TJPlacement newest;
        readonly string name;
        bool contentReady;

        TJPlacement(string name) {
            this.name = name;
        }

        public static TJPlacement CreatePlacement(string name) {
            newest = new TJPlacement(name);
            return newest;
        }

        // Stand-in only: the server's answer to the newest placement's request, a failure when
        // error is given.
        public static void Answer(string error) {
            if (error == null) {
                OnRequestSuccess(newest);
            } else {
                OnRequestFailure(newest, error);
            }
        }

        public void RequestContent() {
            contentReady = true;
        }

        public bool IsContentReady() {
            return contentReady;
        }

        public void ShowContent() {
            Console.WriteLine("Tapjoy: showing placement " + name);
            contentReady = false;
            OnContentShow(this);
            OnContentDismiss(this);
        }
    }
}
