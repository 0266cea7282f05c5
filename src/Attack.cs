/*
 * When a trigger collider tagged Player enters, damages it through PersonajePropiedades and knocks
 * it sideways with an impulse.
 */
using UnityEngine;

public class Attack : MonoBehaviour
{
    public float dano = 1;
	int direccion= 1;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.isTrigger && col.gameObject.tag == "Player")
		{
			// A parent turned 180 degrees on y gives -1, so the 50-unit push goes left.
			direccion = transform.parent.localRotation.eulerAngles.y == 180 ? -1 : 1;
            col.gameObject.GetComponent<PersonajePropiedades>().RecibeDano(dano);
			col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(50 * direccion,0),ForceMode2D.Impulse);
		}
    }
}
