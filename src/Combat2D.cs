using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attack input. While an attack is running, a new one cannot start.
/// </summary>
public class Combat2D : MonoBehaviour
{
    public KeyCode ataque1;
    public KeyCode ataque2;
    public KeyCode block;
    public KeyCode agarre;

    public GameObject Brazos;
    CapsuleCollider2D area_ataque;

    int ataque_anim;

    bool bloqueado = false;
    public float fuerza = 1;

    // Start is called before the first frame update
    void Start()
    {
        area_ataque = Brazos.GetComponent<CapsuleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(ataque1)) {
           Ataque1();
        }
    }

    //Controla las acciones al presionar la tecla de ataque 1,
    //evitando iniciar un ataque si ya hay un ataque en proceso.
    private void Ataque1() {
        if (bloqueado || GetComponent<PersonajePropiedades>().estaBloqueado()){ //Si ya estamos atacando o estamos aturdidos, no hacer nada
            return;
        }
          StartCoroutine(Ataque1_Humano());     
    }


    IEnumerator Ataque1_Humano() {
        // Turns the hit area on and locks out further attacks at the same time.
        area_ataque.enabled = bloqueado = true;
		ataque_anim=1;
        // Hits can land only during this 0.2 s; the lock lasts 0.5 s in total.
        yield return new WaitForSeconds(.2f); //Segundos que duran los brazos en el punto
        area_ataque.enabled = false ;//Aquí termina el tiempo de activación del área de ataque
		ataque_anim=0;
        yield return new WaitForSeconds(.3f); //Segundos que duran los brazos en el aire

        bloqueado = false;
    }
   /// <summary>
   /// Read by BrazosEscucha: 1 while the hit area is active, 0 otherwise.
   /// </summary>
   public int Animacion()
	  {
	  
	  return ataque_anim;
	  }
	  
}
