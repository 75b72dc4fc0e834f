/*
 * Keeps a pool of fruit, publishes itself through a static reference in Awake, and returns fruit
 * 13 first, then a random different fruit moved near ground height.
 */
using UnityEngine;
using UnityEngine.UI;

public class collection : MonoBehaviour {
	public fruit[] Fruits;
	private int x;
	private float origin;
	public Transform groundTransform;
	public static collection collect;

	private bool begin = true;

	void khoitao()
	{
		collect = this;
	}

	public fruit getfruit()
	{
		if (begin== true) {
			begin = false;
			return Fruits [13];
		} else {
			int a = x;
			// Redraws until the pick differs from the previous one and from 13; the range starts
			// at 1, so index 0 is never picked.
			while (a == x || a == 13) {
				a = Random.Range (1, Fruits.Length);
			}
			x = a;
			// Sets y to between 1.3 below and 0.7 above the ground height captured in Awake.
			Fruits [x].root.transform.position = new Vector3 (Fruits [x].root.transform.position.x, origin + Random.Range (-1.3f, 0.7f), Fruits [x].root.transform.position.z);
			Fruits [x].root.transform.Rotate (0, Random.Range (0, 360), 0);
			return Fruits [x];
		}
	}
	void Awake () {
		khoitao ();
		origin = groundTransform.position.y;
	}

	void Update () {

	}
}
