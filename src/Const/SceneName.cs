/*
 * Scene names as string constants, so each name is spelled once here instead of as repeated
 * literals.
 */
using UnityEngine;

namespace ZigZagNyampoo.Const
{
    public static class SceneName
    {
        //Scene Name
        public const string Top = "Top";
        public const string ModeSelect = "ModeSelect";
        public const string StageSelect = "StageSelect";
        public const string Tutorial = "Tutorial";
        public const string Game = "Game";
        public const string Clear = "Clear";
    }
}
