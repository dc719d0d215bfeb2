/*
 * Moves the object every frame along a direction picked once at Start, at speed units per second,
 * optionally adding gravity.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public float speed = 30f;
	public bool gravity;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	Vector3 dir;

	void Start ()
	{
		//Random rotation
		dir = new Vector3(
			Random.Range(0f, 360f),
			Random.Range(0f, 360f),
			Random.Range(0f, 360f)
		).normalized;
		
		//Rotate only specific axis
		dir.Scale(axis);
		
		// All random components are non-negative, so with the default forward axis the masked dir
		// is (0, 0, z) with z between 0 and 1, before baseDir is added.
		dir += baseDir;
	}

	void Update ()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		if(gravity) transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
