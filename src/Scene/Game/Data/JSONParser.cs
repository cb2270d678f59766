/*
 * Builds the floor list for the current stage. It loads the text asset named after GameManager's
 * stage, parses it with LitJson as an array of floor objects, and turns each object's type code
 * and unit count into a FloorData. Debug builds use two fixed fast floors instead.
 */
using System.Collections.Generic;
using Belravio.Util;
using UnityEngine;
using LitJson;
using ZigZagNyampoo.Manager;

namespace ZigZagNyampoo.Scene.Game.Data
{
    /// <summary>
    /// JSONファイルからステージ情報を解析して、取得する
    /// </summary>
    public static class JSONParser
    {
        /// <summary>
        /// ステージ情報を解析して、ステージ構成情報のリストを返す
        /// </summary>
        /// <returns>ステージ定義情報のリスト</returns>
        public static List<FloorData> ParseStage()
        {
            // For stage 5 this loads "StageJSON/stage_5". If no such asset exists, the cast yields
            // null and reading its text throws.
            var jsonFile = Resources.Load("StageJSON/stage_" + Singleton<GameManager>.Instance.Stage) as TextAsset;
            var jsonData = JsonMapper.ToObject(jsonFile.text);

            var floors = new List<FloorData>();

            // デバッグビルド時
            if (Debug.isDebugBuild)
            {
				// The JSON above is still parsed, so a malformed file fails even in debug builds,
				// but its contents are ignored here.
				floors.Add(new FloorData(FloorType.Fast, 3));
				floors.Add(new FloorData(FloorType.Fast, 3));
            }
            else
            {
                for (int i = 0; i < jsonData.Count; i++)
                {
                    var floor = jsonData[i];
                    // Each element needs integer "type" and "unit" fields, and the list keeps the
                    // array's order.
                    floors.Add(new FloorData(ConvertTypeJSON(floor), (int)floor["unit"]));
                }
            }

            return floors;
        }

        /// <summary>
        /// 床のtypeを変換
        /// </summary>
        private static FloorType ConvertTypeJSON(JsonData floor)
        {
            var type = (int)floor["type"];

            // Codes 1, 2 and 3 map to Slow, Fast and Random. Any other integer, including 0, gives
            // a normal floor.
            switch (type)
            {
                case 1: return FloorType.Slow;

                case 2: return FloorType.Fast;

                case 3: return FloorType.Random;

                // 普通の床
                default: return FloorType.Normal;
            }
        }
    }
}
