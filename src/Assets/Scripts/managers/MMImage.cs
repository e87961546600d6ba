/*
 * Coroutine helper that alternates a renderer's material between white and a flicker color,
 * holding each for flickerSpeed seconds until flickerDuration has passed, then leaves it white.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MMImage : MonoBehaviour
{
	public MMImage()
	{
	}

	public static IEnumerator Flicker (Renderer renderer, Color flickerColor, float flickerSpeed, float flickerDuration)
	{
		Color initialColor = Color.white;
		float flickerStop = 0f;

		flickerStop = Time.time + flickerDuration;

		while (Time.time < flickerStop)
		{
			renderer.material.color = initialColor;
			yield return new WaitForSeconds (flickerSpeed);
			
			renderer.material.color = flickerColor;
			yield return new WaitForSeconds (flickerSpeed);
		}

		renderer.material.color = initialColor;
	}
}
