/*
 * While the scene named pelea is active, each frame copies the chosen head, torso and arm sprites
 * from the GameManager's PlayerManager onto this object's three renderers, using player 1 or
 * player 2 choices by tag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Player : MonoBehaviour
{


public int jugador;



 /// <summary>
 /// Slot 0 gets the head, 1 the torso and 2 the arms.
 /// </summary>
 public UnityEngine.SpriteRenderer[] imgenes= new UnityEngine.SpriteRenderer[3];
// Start is called before the first frame update
void Awake()
    {
	}
    
	 void actualizar()
    {

			
    }

    // Update is called once per frame
    void Update()
    {
		 // The manager is looked up by tag every frame, and objects tagged neither Player1 nor
		 // Player2 are left unchanged.
		 if (SceneManager.GetActiveScene().name == "pelea"&&tag=="Player1")
    {
	 	 GameManager g= GameObject.FindWithTag("Manager").GetComponent<GameManager>();
		
 		
			
			
		imgenes[0].sprite=g.playerManager.I_cabezas[g.playerManager.cabezaPLayer1];
			imgenes[1].sprite=g.playerManager.I_torzos[g.playerManager.torzoPLayer1];
			imgenes[2].sprite=g.playerManager.I_brazos[g.playerManager.brazoPLayer1];
			
			
			
			
        
       
    }else if(SceneManager.GetActiveScene().name == "pelea"&&tag=="Player2")
	
	 {
	 	 GameManager g= GameObject.FindWithTag("Manager").GetComponent<GameManager>();
		
 		
			
			
		imgenes[0].sprite=g.playerManager.I_cabezas[g.playerManager.cabezaPLayer2];
			imgenes[1].sprite=g.playerManager.I_torzos[g.playerManager.torzoPLayer2];
			imgenes[2].sprite=g.playerManager.I_brazos[g.playerManager.brazoPLayer2];
			
		
		}
	}}
