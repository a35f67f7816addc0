using UnityEngine;

/// <summary>
/// This adds no behaviour of its own, because both callbacks are empty.
/// </summary>
public class Trail : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
