// Stand-in for the iTween plug-in: MoveTo slides a target's local x over the frames the engine
// runs, after a delay, with the easeInOutSine curve; Hash builds its argument table.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInOutSine,
	}

	float mFrom;
	float mTo;
	float mTime;
	float mDelay;
	float mElapsed = -1f;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.mTo = Convert.ToSingle(args["x"]);
		tween.mTime = Convert.ToSingle(args["time"]);
		tween.mDelay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
	}

	void Update()
	{
		if (mDelay > 0f)
		{
			mDelay -= Time.deltaTime;
			return;
		}
		if (mElapsed < 0f)
		{
			mFrom = transform.localPosition.x;
			mElapsed = 0f;
		}
		mElapsed += Time.deltaTime;
		float t = Math.Min(mElapsed / mTime, 1f);
		transform.localPosition.x = mFrom + (mTo - mFrom) * 0.5f * (1f - Mathf.Cos(Mathf.PI * t));
		if (t >= 1f)
			enabled = false;
	}
}
