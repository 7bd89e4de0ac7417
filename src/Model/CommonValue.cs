using UnityEngine;

namespace ET
{
    // Fixed values of the card board: lane and row positions on the main panel, battle speeds,
    // difficulty names, the hit clip and where music assets are kept.
    public static class CommonValue
    {
        public static string ShangClip = "hurt1";
        public static string[] GameDegree = { "简单", "普通", "困难", "地狱" };
        public static float[] BattleSpeedArr = { 0.6f, 0.4f, 0.25f };
        public static float[] RowX = { 0f, 1f, 2f };
        public static float[] HeroRowX = { 95f, 295f, 495f };
        // Row 0 is the front row; index 3 is where a new back row slides in from.
        public static Vector3[] LeftPosArr = { new Vector3(95, 700), new Vector3(95, 440), new Vector3(95, 180), new Vector3(95, -80) };
        public static Vector3[] CenterPosArr = { new Vector3(295, 700), new Vector3(295, 440), new Vector3(295, 180), new Vector3(295, -80) };
        public static Vector3[] RightPosArr = { new Vector3(495, 700), new Vector3(495, 440), new Vector3(495, 180), new Vector3(495, -80) };
        public static Vector3 CardDefaultPos = new Vector3(-1000, -1000);

        public static string GetMusicAssetPath(string clipName)
        {
            return $"Assets/Bundles/Music/{clipName}.mp3";
        }
    }

    // AttackDataRequest.DamageType values: 0 a plain hit, 1 a hit by a share of the target's HP.
    public static class DamageType
    {
        public const int Normal = 0;
    }
}
