/*
 * Exposes saved game settings and progress as static properties over Unity PlayerPrefs, with the
 * PlayerPrefsX helper handling bools and bool arrays. Each property is bound to one fixed key,
 * reads storage on every get and writes it on every set. No values are cached in memory, so all
 * callers share state only through the PlayerPrefs store. Progress is tracked per difficulty in
 * three parallel groups: highest enabled stage, per-stage cleared flags, and cleared counts.
 */
using System;
using UnityEngine;
using Belravio.Util;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Manager
{
    public static class PlayerPrefsManager
    {
        /// <summary>
        /// These strings are the stored key names; changing one makes its property fall back to its
        /// default instead of finding data saved under the old name.
        /// </summary>
        private const string KeyLobiUID = "lobi_uid";
        private const string KeySoundEnable = "sound_enable";
        private const string KeyUnlockHardMode = "unlock_hard_mode";
        private const string KeyMaxStageEnableNormal = "max_stage_enable_normal";
        private const string KeyMaxStageEnableHard = "max_stage_enable_hard";
        private const string KeyMaxStageEnableVeryHard = "max_stage_enable_very_hard";
        private const string KeyClearedStageNormal = "cleared_stage_normal";
        private const string KeyClearedStageHard = "cleared_stage_hard";
        private const string KeyClearedStageVeryHard = "cleared_stage_very_hard";
        private const string KeyClearedStageCountNormal = "cleared_stage_count_normal";
        private const string KeyClearedStageCountHard = "cleared_stage_count_hard";
        private const string KeyClearedStageCountVeryHard = "cleared_stage_count_very_hard";
        private const string KeyShowedTutorial = "showed_tutorial";
        private const string KeyRemovedAD = "removed_ad";

        public static string LobiUID
        {
            get { return PlayerPrefs.GetString(KeyLobiUID); }
            set { PlayerPrefs.SetString(KeyLobiUID, value); }
        }

        public static bool SoundEnable
        {
            // Sound reads as on until a value is first saved, while the other flags below read as
            // off.
            get { return PlayerPrefsX.GetBool(KeySoundEnable, true); }
            set { PlayerPrefsX.SetBool(KeySoundEnable, value); }
        }

        public static bool UnlockHardMode
        {
            get { return PlayerPrefsX.GetBool(KeyUnlockHardMode, false); }
            set { PlayerPrefsX.SetBool(KeyUnlockHardMode, value); }
        }

        public static int MaxStageEnableNormal
        {
            // Reads 3 until a value is first written; the Hard and VeryHard properties use the
            // same default.
            get { return PlayerPrefs.GetInt(KeyMaxStageEnableNormal, 3); }
            set { PlayerPrefs.SetInt(KeyMaxStageEnableNormal, value); }
        }

        public static int MaxStageEnableHard
        {
            get { return PlayerPrefs.GetInt(KeyMaxStageEnableHard, 3); }
            set { PlayerPrefs.SetInt(KeyMaxStageEnableHard, value); }
        }

        public static int MaxStageEnableVeryHard
        {
            get { return PlayerPrefs.GetInt(KeyMaxStageEnableVeryHard, 3); }
            set { PlayerPrefs.SetInt(KeyMaxStageEnableVeryHard, value); }
        }

        public static bool[] ClearedStageNormal
        {
            get
            {
                // Pads a short stored array up to Constant.MaxStageCount, keeping existing flags
                // in order. For example, with two stored entries and a count of 10, indices 0 and
                // 1 keep their values and 2 through 9 become false. The padded array is written
                // back before returning. An array that is already as long or longer is returned
                // without trimming.
                bool[] b = PlayerPrefsX.GetBoolArray(KeyClearedStageNormal);
                if (b.Length < Constant.MaxStageCount)
                {
                    bool[] nb = new bool[Constant.MaxStageCount];
                    Array.Copy(b, nb, b.Length);
                    PlayerPrefsX.SetBoolArray(KeyClearedStageNormal, nb);
                }
                // Reads storage again rather than returning nb, so both branches return the stored
                // value. Changes to the returned array must be assigned back through the setter to
                // be stored.
                return PlayerPrefsX.GetBoolArray(KeyClearedStageNormal);
            }
            // Stores the array at whatever length is given; a shorter one is padded again on the
            // next read.
            set { PlayerPrefsX.SetBoolArray(KeyClearedStageNormal, value); }
        }

        public static bool[] ClearedStageHard
        {
            get
            {
                // Same padding and write-back as ClearedStageNormal, under the Hard key.
                bool[] b = PlayerPrefsX.GetBoolArray(KeyClearedStageHard);
                if (b.Length < Constant.MaxStageCount)
                {
                    bool[] nb = new bool[Constant.MaxStageCount];
                    Array.Copy(b, nb, b.Length);
                    PlayerPrefsX.SetBoolArray(KeyClearedStageHard, nb);
                }
                return PlayerPrefsX.GetBoolArray(KeyClearedStageHard);
            }
            set { PlayerPrefsX.SetBoolArray(KeyClearedStageHard, value); }
        }

        public static bool[] ClearedStageVeryHard
        {
            get
            {
                // Same padding and write-back as ClearedStageNormal, under the VeryHard key.
                bool[] b = PlayerPrefsX.GetBoolArray(KeyClearedStageVeryHard);
                if (b.Length < Constant.MaxStageCount)
                {
                    bool[] nb = new bool[Constant.MaxStageCount];
                    Array.Copy(b, nb, b.Length);
                    PlayerPrefsX.SetBoolArray(KeyClearedStageVeryHard, nb);
                }
                return PlayerPrefsX.GetBoolArray(KeyClearedStageVeryHard);
            }
            set { PlayerPrefsX.SetBoolArray(KeyClearedStageVeryHard, value); }
        }

        public static int ClearedStageCountNormal
        {
            // Reads 0 when nothing is stored. Nothing here keeps these counts in step with the
            // cleared-stage arrays; callers must update both.
            get { return PlayerPrefs.GetInt(KeyClearedStageCountNormal); }
            set { PlayerPrefs.SetInt(KeyClearedStageCountNormal, value); }
        }

        public static int ClearedStageCountHard
        {
            get { return PlayerPrefs.GetInt(KeyClearedStageCountHard); }
            set { PlayerPrefs.SetInt(KeyClearedStageCountHard, value); }
        }

        public static int ClearedStageCountVeryHard
        {
            get { return PlayerPrefs.GetInt(KeyClearedStageCountVeryHard); }
            set { PlayerPrefs.SetInt(KeyClearedStageCountVeryHard, value); }
        }

        public static bool ShowedTutorial
        {
            get { return PlayerPrefsX.GetBool(KeyShowedTutorial, false); }
            set { PlayerPrefsX.SetBool(KeyShowedTutorial, value); }
        }

        public static bool RemovedAD
        {
            // Reads false until a value is first saved.
            get { return PlayerPrefsX.GetBool(KeyRemovedAD, false); }
            set { PlayerPrefsX.SetBool(KeyRemovedAD, value); }
        }
    }
}
