using UnityEngine;

/// <summary>
/// Head part; mirrors its renderer sprite every frame.
/// </summary>
public class cabeza1 : MonoBehaviour
{
	
	//informacion del personaje
	 public string nombre;
	 public Sprite imagen;
	 
	
	//actualiza la imagen
    void Update()
    {
        // Needs a SpriteRenderer on the same object.
        imagen= gameObject.GetComponent<SpriteRenderer>().sprite;
    }
	
	 void Start()
    {
		
    }
	
	
	 void ataque_especial()
	{
	}
}
