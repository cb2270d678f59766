using UnityEngine;
using ZigZagNyampoo.Const;
using ZigZagNyampoo.Objects;
using ZigZagNyampoo.InGame;
using LitJson;

namespace ZigZagNyampoo.Manager
{
    public enum GameMode
    {
        /// <summary>
        /// None is value zero, so it is the default of an unset GameMode.
        /// </summary>
        None,
        Normal,
        Hard,
        VeryHard
    }
}
