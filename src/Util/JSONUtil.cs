/*
 * Reports whether a LitJson value is an object holding the given key, giving false for null or
 * non-object values.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

namespace ZigZagNyampoo.Util {

	public class JSONUtil {

		public static bool JsonDataContainsKey(JsonData json, string key) {
			if (json == null) { return false; }

			if (!json.IsObject) { return false; }

			IDictionary dic = json as IDictionary;
			if (dic == null) { return false; }

			return dic.Contains(key);

		}
	}
}
