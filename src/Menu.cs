/*
 * Menu button handlers that load scenes by name or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
	public string Scene_deseada;
	public string Scene_crditos;
	
	public custom a;
   
   public void opcion()
	{

			
			SceneManager.LoadScene(Scene_deseada);	
		
	}
	
	
	
	 public void empezar()
	{
			// Copies the customization choices into the GameManager first, so the loaded scene can
			// read them.
			a.set_players();
		
		
			SceneManager.LoadScene(Scene_deseada);	
		
	}
     public  void Creditos()
	{
			SceneManager.LoadScene(Scene_crditos);
	}
	
	 public void Salir()
	{
			Application.Quit();
	}
}
