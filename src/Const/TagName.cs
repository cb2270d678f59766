/*
 * Tag names as string constants for the player and the floor.
 */
using UnityEngine;

namespace ZigZagNyampoo.Const
{
    public static class TagName
    {
        //Tag Name
        public const string Player = "Player";
        public const string Floor = "Floor";
    }
}
