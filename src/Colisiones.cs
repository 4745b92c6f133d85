/*
 * Reacts to trigger contacts with enemy detector objects, which it tells apart by object name.
 * Entering one sets that enemy's attack flag and animator bool, stops all running coroutines,
 * clears the other enemy's block flag and starts a timed block window for the entered enemy.
 * Leaving clears the attack flag and animator bool. Update looks up obj_2 by tag every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Colisiones : MonoBehaviour
{
  /// <summary>
  /// Seconds each block window stays open, so 0.5 leaves the block flag true for half a second
  /// after entering.
  /// </summary>
  public float Bloqueotime_Ahuizotl = 0.5f;
  public float Bloqueotime_Aluxe = 0.5f;
  public Animator anima_ahuizotle;
  public Animator anima_aluxe;
  public bool PuedoBloquear_Ahuizotl=false;
  public bool PuedoAtacar_Ahuizotl=false;
  public bool PuedoBloquear_Aluxe = false;
  public bool PuedoAtacar_Aluxe= false;
  public GameObject obj;
  public GameObject obj_2;
  // Start is called before the first frame update
  void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      // Re-queried each frame, so obj_2 is whichever object currently carries the "newtag" tag, or
      // null when none does.
      obj_2 = GameObject.FindGameObjectWithTag("newtag");
    }

    public void OnTriggerEnter (Collider other)
    {
      switch (other.gameObject.name)
      {
        case "Detect_Player_Ahuizotl":
          obj = other.gameObject;
          Debug.Log("El jugador se encontro un Ahuizotl");
          PuedoAtacar_Ahuizotl = true;
          anima_ahuizotle.SetBool("Attack_ahuizotle", true);
          // Stopping all coroutines also cuts the other enemy's window short, so its block flag is
          // cleared next instead of being left true.
          StopAllCoroutines();
          PuedoBloquear_Aluxe = false;
          StartCoroutine("Comenzar_Bloqueo_Ahuizotl");
          break;
        case "Detect_Player_Aluxe":
          obj = other.gameObject;
          Debug.Log("El jugador se encontro un Aluxe");
          PuedoAtacar_Aluxe=true;
          anima_aluxe.SetBool("Attack_aluxe", true);
          StopAllCoroutines();
          PuedoBloquear_Ahuizotl = false;
          StartCoroutine("Comenzar_Bloqueo_Aluxe");
          break;
        default:
          // Any other collider clears only the Aluxe attack flag.
          PuedoAtacar_Aluxe = false;
          break;
      }
    }
    public IEnumerator Comenzar_Bloqueo_Ahuizotl()
    {
      PuedoBloquear_Ahuizotl = true;
      yield return new WaitForSeconds(Bloqueotime_Ahuizotl);
      PuedoBloquear_Ahuizotl = false;
    }

    public IEnumerator Comenzar_Bloqueo_Aluxe()
    {
      PuedoBloquear_Aluxe = true;
      yield return new WaitForSeconds(Bloqueotime_Aluxe);
      PuedoBloquear_Aluxe = false;
    }

  public void OnTriggerExit(Collider other)
   {
     // Exit clears the animator and attack flags; the block flags close with their window.
     switch (other.gameObject.name)
     {
       case "Detect_Player_Ahuizotl":
         Debug.Log("El jugador ya no esta detectando al enemigo");
         anima_ahuizotle.SetBool("Attack_ahuizotle", false);
         PuedoAtacar_Ahuizotl = false;
         break;
       case "Detect_Player_Aluxe":
         Debug.Log("El jugador ya no esta detectando al enemigo de mierda");
         anima_aluxe.SetBool("Attack_aluxe", false);
         PuedoAtacar_Aluxe = false;
         break;
     }
   }
}
