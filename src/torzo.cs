using UnityEngine;
// aqui se pone un nuevo torzo
public class torzo : MonoBehaviour
{
	
	//informacion de la parte
	 public string nombre;
	 /// <summary>
	 /// Filled each frame from the SpriteRenderer on the same object.
	 /// </summary>
	 public Sprite imagen;
	 
    // actualiza la imagen
    void Update()
    {
        imagen= gameObject.GetComponent<SpriteRenderer>().sprite;
    }
	
	
	 void Start()
    {
		
    }
}
