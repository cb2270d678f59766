// Stand-in for the iTween plug-in: MoveTo along a path in scaled time, then the oncomplete message,
// and the iTweenPath component that holds a named path. Easing is not applied.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	private Vector3[] path;
	private float time;
	private float elapsed;
	private string oncomplete;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.path = (Vector3[])args["path"];
		tween.time = (float)args["time"];
		tween.oncomplete = (string)args["oncomplete"];
	}

	private void Update() {
		elapsed += Time.deltaTime;
		float along = System.Math.Min(elapsed / time, 1) * (path.Length - 1);
		int node = System.Math.Min((int)along, path.Length - 2);
		transform.position = path[node] + (path[node + 1] - path[node]) * (along - node);
		if (elapsed < time) return;
		Destroy(this);
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
	}
}

public class iTweenPath : MonoBehaviour {
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath(string requestedName) {
		return FindObjectsOfType<iTweenPath>().First(p => p.pathName == requestedName).nodes;
	}
}
