using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Singleton kept alive across scene loads so the part choices made in the menu reach the fight
/// scene.
/// </summary>
public class GameManager : MonoBehaviour
{
public static GameManager instance = null;     //Allows other scripts to reach the GameManager.             
	public PlayerManager playerManager;
	
	public GameObject player1;
    public GameObject player2;
	 public void instancia()
{
			// Spawns the two fighter prefabs only when the active scene is named "pelea";
			// elsewhere nothing happens.
			if(SceneManager.GetActiveScene().name == "pelea")
			{
			Instantiate(player1);
	        Instantiate(player2);
			}
			
}
	void Awake()
	{
		//Check if instance already exists
		if (instance == null)
			
			//if not, set instance to this
			instance = this;
		
		//If instance already exists and it's not this:
		else if (instance != this)
			
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a GameManager.
			Destroy(gameObject);  
		//Sets this to not be destroyed when reloading scene
		playerManager = GetComponent<PlayerManager>();
		// Runs even on a duplicate that was just destroyed above; the destroy takes effect at end
		// of frame.
		DontDestroyOnLoad(gameObject);
	}
	
	void InitGame()
	{
		
	}
	
	//Update is called every frame.
	void Update()
	{
	}
}
