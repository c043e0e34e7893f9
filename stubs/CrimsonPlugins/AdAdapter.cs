// Stand-in for the ad network behind CrimsonPlugins: a rewarded video is always ready and is watched
// to the end unless a test asks for a skipped one.
using System;

namespace CrimsonPlugins
{
    public class AdAdapter : Singleton<AdAdapter>
    {
        // Stand-in only: false makes the next video report a skip.
        public bool NextVideoWatched { get; set; } = true;

        public bool IsRewardedVideoReady()
        {
            return true;
        }

        public void ShowRewardedVideo(Action<bool> onVideoEnded)
        {
            var watched = NextVideoWatched;
            NextVideoWatched = true;
            onVideoEnded(watched);
        }

        public void SetConsent(bool consent)
        {
        }
    }
}
