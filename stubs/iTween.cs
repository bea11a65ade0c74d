// Stand-in for the iTween tweening library, written from its one caller (GameMenu.movePreviewCam):
// MoveTo along the "path" Transforms at "speed" units a second, facing where it goes, looping if asked.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { loop }

	public enum EaseType { linear }

	Transform[] path;

	float speed;

	bool orientToPath;

	bool loop;

	int next;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashtable = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hashtable[args[i]] = args[i + 1];
		}
		return hashtable;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.path = (Transform[])args["path"];
		tween.speed = (float)args["speed"];
		tween.orientToPath = Equals(args["orienttopath"], true);
		tween.loop = Equals(args["looptype"], LoopType.loop);
	}

	// Each frame it moves toward the next point, and reaching it, aims at the one after.
	void Update()
	{
		if (next == path.Length)
		{
			return;
		}
		Vector3 point = path[next].position;
		float step = speed * Time.deltaTime;
		if (Vector3.Distance(transform.position, point) > step)
		{
			if (orientToPath)
			{
				transform.LookAt(point);
			}
			transform.position += (point - transform.position).normalized * step;
			return;
		}
		transform.position = point;
		next = (next + 1 == path.Length && loop) ? 0 : next + 1;
	}
}
