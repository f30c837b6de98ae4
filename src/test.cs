using UnityEngine;

public class test : MonoBehaviour 
{

	Vector3 startPos;
	public float amplitude = 10f, period = 5f;
	// Use this for initialization
	protected void Start ()
	{
		startPos = transform.position;
	}
	
	// Update is called once per frame
	protected void Update () 
	{
		float theta = Time.timeSinceLevelLoad / period;
		// The offset ranges over ±amplitude. With the defaults a full cycle takes 2π×5 ≈ 31.4 s.
		float distance = amplitude * Mathf.Sin (theta);
		transform.position = startPos + Vector3.up * distance;
	}
}
