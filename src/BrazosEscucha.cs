/*
 * Drives an arm Animator: at start it takes this player's arm choice from the GameManager's
 * PlayerManager, then each frame copies the character's Combat2D attack state into the animator.
 */
using UnityEngine;

public class BrazosEscucha : MonoBehaviour
{
	public GameObject personaje;
    public Animator animator;
    public int tipo_brazo;
	int ataque_anim;

    void Start()
    {
		GameManager g= GameObject.FindWithTag("Manager").GetComponent<GameManager>();
		// Only an object named exactly BrazosJ1 reads player 1's arm; any other name reads player
		// 2's.
		if (gameObject.name=="BrazosJ1")
		{
		tipo_brazo=g.playerManager.brazoPLayer1;
		}else
		{
		tipo_brazo=g.playerManager.brazoPLayer2;
		}
    animator.SetInteger("tipo_brazo",tipo_brazo);
    }
    void Update()
    {
    // The parameter is only written when the value changes.
    if(personaje.GetComponent<Combat2D>().Animacion() != ataque_anim)
        {
	        ataque_anim=personaje.GetComponent<Combat2D>().Animacion();
            animator.SetInteger("ataque_anim",ataque_anim);
             
        }
        
        Debug.Log(ataque_anim);
    }
	

}
