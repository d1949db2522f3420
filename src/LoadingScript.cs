/*
 * Switches to the scene named GunScene as soon as this component starts.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
	void Start()
		{
		Application.LoadLevel("GunScene");
		}
	
}
