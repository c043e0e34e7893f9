/*
 * Spins the object about its Z axis by -speed degrees each second.
 */
using Image = UnityEngine.UI.Image;
using Sirenix.OdinInspector;

using UnityEngine;

public class Rotate : MonoBehaviour
{
	[SerializeField] private float speed = 1;

	void Update()
	{
		transform.Rotate(0, 0, -speed * Time.deltaTime);
	}
}
