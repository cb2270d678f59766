/*
 * Enumerates play modes; None comes first and so is the default.
 */
using UnityEngine;
using ZigZagNyampoo.Const;
using LitJson;

namespace ZigZagNyampoo.Manager
{
    public enum GameMode
    {
        None,
        Normal,
        Hard,
        VeryHard
    }
}
