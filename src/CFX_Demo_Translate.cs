/*
 * Gives the object a random local rotation at Start, with rotation masking which Euler axes
 * change, then moves it each frame along axis in its own space.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class CFX_Demo_Translate : MonoBehaviour
{
	public float speed = 30f;
	public Vector3 axis = Vector3.forward;
	public bool gravity;
	public Vector3 rotation = Vector3.forward;
	Vector3 dir;

	void Start ()
	{
		dir = new Vector3(
			Random.Range(0f, 360f),
			Random.Range(0f, 360f),
			Random.Range(0f, 360f)
		);
		
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}

	void Update () {
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
