/*
 * Builds the zigzag course in batches from the stage data parsed in Awake, creating floor prefabs
 * under FloorContainer. Each FloorData entry is one straight run of Unit tiles. The direction
 * flips between entries, so tiles advance diagonally in +Z while alternating ±X. Position and
 * direction fields carry over between calls, so each batch continues where the last one ended.
 * Consumed entries are removed, and a goal floor follows the final entry.
 */
using UnityEngine;
using ZigZagNyampoo.Manager;
using Belravio.Util;
using ZigZagNyampoo.Scene.Game;
using ZigZagNyampoo.Scene.Game.Data;
using System.Collections.Generic;

namespace ZigZagNyampoo.Scene.Game {
	public class FloorCreater : MonoBehaviour {

		private const int MaxCreateFloorCount = 40;

		public GameObject FloorContainer;
		public GameObject FloorNormal;
		public GameObject FloorSlow;
		public GameObject FloorFlast;
		public GameObject FloorRandom;
		public GameObject FloorGoal;

		private List<FloorData> floors;
		private float additionX;
		private float additionZ;
		private float positionX;
		private float positionZ;
		private int courseControl;

		void Awake() {
			this.floors = JSONParser.ParseStage();

			// The step is half the tile's X-Z diagonal on each axis. For a 1×1 scale, length ≈
			// 1.414 and each step moves about 0.707 in both X and Z.
			float length = Mathf.Sqrt(Mathf.Pow(FloorNormal.transform.localScale.x, 2) + Mathf.Pow(FloorNormal.transform.localScale.z, 2));
			additionX = length * 0.5f;
			additionZ = length * 0.5f;

			positionX = 0;
			positionZ = 0;
			// Starts at -1 so the flip at the top of the loop makes the first run go toward +X.
			courseControl = -1;
		}

		public int CreateFloor(bool first = false) {
			Log.D ("Create Floor");
			if (floors.Count == 0) return 0;
			
			int countLoop = 0;
			int countFloor = 0;
			int maxCount = MaxCreateFloorCount;
			// The first call allows twice the limit (80 tiles) and adds one extra to the returned
			// count.
			if (first) {
				countFloor++;
				maxCount *= 2;
			}

			foreach (FloorData item in floors) {
				courseControl *= -1;
				GameObject floorObject = null;
				switch (item.Type) {
				case FloorType.Normal:
					floorObject = FloorNormal;
					break;
				case FloorType.Fast:
					floorObject = FloorFlast;
					break;
				case FloorType.Slow:
					floorObject = FloorSlow;
					break;
				case FloorType.Random:
					floorObject = FloorRandom;
					break;
				}
				
				for (int i = 0; i < item.Unit; i++) {
					positionX += additionX * courseControl;
					positionZ += additionZ;
					GameObject floor = Instantiate(floorObject) as GameObject;
					floor.transform.parent = this.FloorContainer.transform;
					floor.transform.localPosition = new Vector3(positionX, 0, positionZ);

					GameObject side = null;
					// Going +X hides the Left side. Going −X hides the Right side and turns Top to
					// a Y rotation of 270.
					if (courseControl == 1) {
						side = floor.transform.FindChild("Left").gameObject;
					} else {
						side = floor.transform.FindChild("Right").gameObject;
						Vector3 euler = floor.transform.FindChild("Top").localRotation.eulerAngles;
						floor.transform.FindChild("Top").localRotation = Quaternion.Euler(euler.x, 270, euler.z);
					}
					side.SetActive(false);

					// Only first-batch tiles show their back planes, and Floor.HideBackPlane can
					// turn them off later.
					if (first) {
						floor.transform.FindChild("BackLeft").gameObject.SetActive(true);
						floor.transform.FindChild("BackRight").gameObject.SetActive(true);
					}
				}
				countLoop++;
				countFloor += item.Unit;
				// The limit is checked only after a whole run, so runs are never split and a batch
				// can overshoot. For example, 35 placed plus a run of 10 gives 45 before the
				// break.
				if (countFloor >= maxCount) break;
			}

			// True only when every remaining entry was placed in this call. That holds whether the
			// loop ended normally or broke on the last entry.
			if (countLoop == floors.Count) {
				GameObject goal = Instantiate(FloorGoal) as GameObject;
				float length = Mathf.Sqrt(Mathf.Pow(FloorGoal.transform.localScale.x, 2) + Mathf.Pow(FloorGoal.transform.localScale.z, 2));
				goal.transform.parent = this.FloorContainer.transform;
				// The goal goes one step further in the current direction. In Z, additionZ
				// cancels, leaving positionZ plus half the goal's own diagonal.
				goal.transform.localPosition = new Vector3(positionX + additionX * courseControl, 0, positionZ + additionZ + (length * 0.5f - additionZ));
				if (courseControl == 1) {
					Vector3 euler = goal.transform.FindChild("Top").localRotation.eulerAngles;
					goal.transform.FindChild("Top").localRotation = Quaternion.Euler(euler.x, 180, euler.z);
				}
				countFloor++;
				Log.D("Created Goal Floor!");
			}

			// Removes the placed entries so the next call resumes with the first unplaced run.
			floors.RemoveRange(0, countLoop);

			Log.D("Created Floor Count: " + countFloor);
			return countFloor;
		}

	}
}
