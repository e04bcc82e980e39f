// Stand-in for iTween's PunchScale (a tween library): the object's scale is punched by the amount
// and eases back to its original scale over the time. One punch runs on an object at a time: a
// punch asked for while one runs is dropped, so the object always returns to its own scale.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 original, amount;
	float time, passed;

	public static void PunchScale (GameObject target, Vector3 amount, float time)
	{
		if (target.activeInHierarchy && target.GetComponent<iTween> () == null) {
			iTween tween = target.AddComponent<iTween> ();
			tween.original = target.transform.localScale;
			tween.amount = amount;
			tween.time = time;
		}
	}

	void Update ()
	{
		passed += Time.deltaTime;
		float f = passed / time;
		transform.localScale = f < 1f ? original + amount * ((float)System.Math.Sin (f * System.Math.PI * 4) * (1f - f)) : original;
		if (f >= 1f)
			Destroy (this);
	}
}
