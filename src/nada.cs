using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Applies both players' saved parts once at scene start; later changes to PlayerManager are not
/// shown.
/// </summary>
public class nada : MonoBehaviour
{
	
	public GameManager m;
	
	public UnityEngine.SpriteRenderer[] partesjugador1= new UnityEngine.SpriteRenderer[3];
	public UnityEngine.SpriteRenderer[] partesjugador2= new UnityEngine.SpriteRenderer[3];
	// Start is called before the first frame update
	
	//aqui se cambia el aspecto del player
	 void Start()
    {
		// Fails if no object tagged "Manager" exists, for example when this scene is started
		// directly without one.
		m = GameObject.FindWithTag("Manager").GetComponent<GameManager>();
		
		
		
		
			partesjugador1[0].sprite=m.playerManager.I_cabezas[m.playerManager.cabezaPLayer1];
			partesjugador1[1].sprite=m.playerManager.I_torzos[m.playerManager.torzoPLayer1];
			partesjugador1[2].sprite=m.playerManager.I_brazos[m.playerManager.brazoPLayer1];
	
			
			
			partesjugador2[0].sprite=m.playerManager.I_cabezas[m.playerManager.cabezaPLayer2];
			partesjugador2[1].sprite=m.playerManager.I_torzos[m.playerManager.torzoPLayer2];
			partesjugador2[2].sprite=m.playerManager.I_brazos[m.playerManager.brazoPLayer2];
			
			
			
       
    }
	
    // Update is called once per frame
    void Update()
    {
        
		
    }
}
