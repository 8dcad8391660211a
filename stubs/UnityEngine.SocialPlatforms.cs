// Stand-in for Unity's Social API (UnityEngine.Social over Google Play Games: sign-in, leaderboards, achievements):
// the local user signs in at once; reported scores and achievement progress are kept in memory (last and best per id,
// for the whole process) and every call answers true at once; the two "UI" calls write what was reported to the
// console. No online service. Written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(System.Action<bool> callback);
    }

    class LocalUserStandIn : ILocalUser
    {
        /// The local user signs in: answers true.
        public void Authenticate(System.Action<bool> callback)
        {
            callback(true);
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class Record
        {
            public double last;
            public double best;
        }

        static readonly SocialPlatforms.ILocalUser user = new SocialPlatforms.LocalUserStandIn();
        // ids in the order first reported
        static readonly List<string> boardIds = new List<string>();
        static readonly Dictionary<string, Record> boards = new Dictionary<string, Record>();
        static readonly List<string> achievementIds = new List<string>();
        static readonly Dictionary<string, Record> achievements = new Dictionary<string, Record>();

        public static SocialPlatforms.ILocalUser localUser { get { return user; } }

        public static void ReportScore(long score, string board, System.Action<bool> callback)
        {
            Keep(boardIds, boards, board, score);
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
        {
            Keep(achievementIds, achievements, achievementID, progress);
            callback(true);
        }

        /// Writes "Leaderboard <id>: best <b>, last <l>" per leaderboard reported to.
        public static void ShowLeaderboardUI()
        {
            if (boardIds.Count == 0) System.Console.WriteLine("Leaderboards: nothing reported");
            foreach (string id in boardIds)
                System.Console.WriteLine("Leaderboard " + id + ": best " + boards[id].best + ", last " + boards[id].last);
        }

        /// Writes "Achievement <id>: <best>%" per achievement reported.
        public static void ShowAchievementsUI()
        {
            if (achievementIds.Count == 0) System.Console.WriteLine("Achievements: nothing reported");
            foreach (string id in achievementIds)
                System.Console.WriteLine("Achievement " + id + ": " + achievements[id].best + "%");
        }

        static void Keep(List<string> ids, Dictionary<string, Record> records, string id, double value)
        {
            Record record;
            if (!records.TryGetValue(id, out record))
            {
                record = new Record { best = value };
                records[id] = record;
                ids.Add(id);
            }
            record.last = value;
            if (value > record.best) record.best = value;
        }
    }
}
