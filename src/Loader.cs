using UnityEngine;

/// <summary>
/// Creates the GameManager prefab only when no instance exists yet, so reloading this scene never
/// makes a second one.
/// </summary>
public class Loader : MonoBehaviour
{

	public GameObject gameManager;          
	
	//Awake is always called before any Start functions
	void Awake()
	{
		//Check if a GameManager has already been assigned to static variable GameManager.instance or if it's still null
		if (GameManager.instance == null)
			
			//Instantiate gameManager prefab
			Instantiate(gameManager);
	}
}
