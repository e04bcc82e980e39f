// Stand-in for iTween's PunchScale (a tween library): the object's scale is punched by the amount
// and eases back to its original scale over the time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void PunchScale (GameObject target, Vector3 amount, float time)
	{
		if (target.activeInHierarchy) {
			iTween tween = target.AddComponent<iTween> ();
			tween.StartCoroutine (tween.Punch (amount, time));
		}
	}

	IEnumerator Punch (Vector3 amount, float time)
	{
		Transform t = transform;
		Vector3 original = t.localScale;
		for (float passed = 0f; passed < time; passed += Time.deltaTime) {
			float f = passed / time;
			t.localScale = original + amount * ((float)System.Math.Sin (f * System.Math.PI * 4) * (1f - f));
			yield return null;
		}
		t.localScale = original;
		Destroy (this);
	}
}
