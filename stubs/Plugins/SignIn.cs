// Stand-ins for the two sign-in services' plugins: no service can be reached here, so activating
// one and opening the overlay only log.
using UnityEngine;

namespace GooglePlayGames
{
    public static class PlayGamesPlatform
    {
        public static void Activate() => Debug.Log("Sign-in: games platform activated (no service here)");
    }
}

public static class AGSClient
{
    public static void ShowGameCircleOverlay() => Debug.Log("Sign-in: overlay (not signed in)");
}
