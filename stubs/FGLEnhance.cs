// Stand-in for FGL Enhance (an ad SDK): rewarded ads always answer ready, written from the game's calls.
public static class FGLEnhance
{
    public enum RewardType { Currency, Item }

    public static bool IsRewardedAdReady(string placement) { return true; }
}
