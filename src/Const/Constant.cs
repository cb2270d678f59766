/*
 * Shared compile-time constants: stage counts, a clear threshold, a ranking identifier and a store
 * address.
 */
using UnityEngine;

namespace ZigZagNyampoo.Const
{
    public static class Constant
    {
        public const int UnlockVeryHardCleared = 20;
        public const int MaxStageCount = 100;
        public const int AddingMaxStageEnable = 3;

        public const string LobiRankingID = "count_clear";

        public const string StoreURL = "http://store.example/app";
    }
}
