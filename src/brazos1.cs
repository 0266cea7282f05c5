/*
 * Keeps the public imagen field equal to this object's current SpriteRenderer sprite, refreshed
 * every frame.
 */
using UnityEngine;

public class brazos1 : MonoBehaviour
{
	
	//informacion del personaje
	 public string nombre;
	 public Sprite imagen;
	 
	
	//actualizar partes
    void Update()
    {
        imagen= gameObject.GetComponent<SpriteRenderer>().sprite;
    }
	
	
	 void Start()
    {
		
    }
	
	
	 void ataque_rapido()
	{
	}
}
