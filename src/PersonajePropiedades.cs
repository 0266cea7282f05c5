using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Health and stun state; while stunned, movement and attacks are refused.
/// </summary>
public class PersonajePropiedades : MonoBehaviour
{
    public float vida = 100;
    bool bloqueado = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RecibeDano(float dano) {
        // Each hit restarts the 0.5 s stun, so an earlier hit's coroutine can't end it early.
        StopAllCoroutines();
        StartCoroutine (Bloquea(.5f));
        // Health is not clamped and can drop below zero.
        vida -= dano;     //Resta el daño a la vida restante
        Debug.Log("Vida actual: " + vida);
    }
    public bool estaBloqueado() {
        return bloqueado;
    }

    IEnumerator Bloquea(float tiempo) {
        bloqueado = true;
        yield return new WaitForSeconds(tiempo);
        bloqueado = false;
    }
}
