/*
 * Two-player character customization: each change method advances one part index through the
 * available choices and shows the matching sprite on that player's renderer, and set_players
 * copies all six indices into the GameManager's PlayerManager for later scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class custom : MonoBehaviour
{

/// <summary>
/// Indices into the *_seleccion arrays; these are player 1's, and the fields ending in 2 are player
/// 2's.
/// </summary>
private int Cab_s=0;

private int Tor_s=0;

private int bra_s=0;


private int Cab_s2=0;

private int Tor_s2=0;

private int bra_s2=0;





public UnityEngine.Sprite[] cabeza_seleccion= new UnityEngine.Sprite[3];
public UnityEngine.Sprite[] torso_seleccion = new UnityEngine.Sprite[3];
public UnityEngine.Sprite[] brazos_seleccion = new UnityEngine.Sprite[3];




/// <summary>
/// Renderer slots: 0 head, 1 torso, 2 arms.
/// </summary>
public UnityEngine.SpriteRenderer[] partesjugador1= new UnityEngine.SpriteRenderer[3];
public UnityEngine.SpriteRenderer[] partesjugador2= new UnityEngine.SpriteRenderer[3];



	int limite_partes=3;



	

	
	

     public void change_p1_head()
	{
		// Wraps around: with limite_partes 3 the index goes 0, 1, 2, 0.
		Cab_s=(Cab_s+1)%limite_partes;
	if (Cab_s>=limite_partes)
		{ 
			Cab_s=0;
		}
	partesjugador1[0].sprite=cabeza_seleccion[Cab_s];
	}
	 public void change_p1_torso()
	{
		Tor_s=(Tor_s+1)%limite_partes;
	if (Tor_s>=limite_partes)
		{ 
			Tor_s=0;
		}
	partesjugador1[1].sprite=torso_seleccion[Tor_s];
	}
	 public void change_p1_brazo()
	{
		bra_s=(bra_s+1)%limite_partes;
	if (bra_s>=limite_partes)
		{ 
			bra_s=0;
		}
	partesjugador1[2].sprite=brazos_seleccion[bra_s];
	}
	
	
	///segundo jugador
	
	   public void change_p2_head()
	{
		Cab_s2=(Cab_s2+1)%limite_partes;
	if (Cab_s2>=limite_partes)
		{ 
			Cab_s2=0;
		}
	partesjugador2[0].sprite=cabeza_seleccion[Cab_s2];
	}
	 public void change_p2_torso()
	{
		Tor_s2=(Tor_s2+1)%limite_partes;
	if (Tor_s2>=limite_partes)
		{ 
			Tor_s2=0;
		}
	partesjugador2[1].sprite=torso_seleccion[Tor_s2];
	}
	 public void change_p2_brazo()
	{
		bra_s2=(bra_s2+1)%limite_partes;
	if (bra_s2>=limite_partes)
		{ 
			bra_s2=0;
		}
	partesjugador2[2].sprite=brazos_seleccion[bra_s2];
	}
	
	
			 
		/// <summary>
		/// Menu.empezar calls this before loading the next scene; parts never changed stay at index
		/// 0, and the PlayerManager sprite arrays are indexed with these values there.
		/// </summary>
		public void set_players()
	{
		GameManager g = GameObject.FindWithTag("Manager").GetComponent<GameManager>();
		print(g.name);
		
		
		g.playerManager.cabezaPLayer1=Cab_s;
		g.playerManager.torzoPLayer1=Tor_s;
		g.playerManager.brazoPLayer1=bra_s;
		
		g.playerManager.cabezaPLayer2=Cab_s2;
		g.playerManager.torzoPLayer2=Tor_s2;
		g.playerManager.brazoPLayer2=bra_s2;
    }
	 	 
     
    
}
