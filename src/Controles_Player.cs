/*
 * Reads keyboard input each frame to move the object on the X/Z plane and feed animator
 * parameters, then checks flags on coll to handle E and Q. E sets follow_player.vel to 0 and a
 * coroutine sets it back to 3 after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Controles_Player : MonoBehaviour
{
    public Animator animator;
    public float speed = 1f;
    private float verticalMove;
    private float horizontalMove;
    public Colisiones coll;
    public Seguir_Player follow_player;
    public float vida;  
    void Start()
    {
        vida = 3f;
    }

    // Update is called once per frame
    void Update()
    {
        // GetAxisRaw gives -1, 0 or 1, so with speed 1 a diagonal press moves about 1.41 units per
        // second.
        verticalMove = Input.GetAxisRaw("Vertical")*speed;
        animator.SetFloat("Vertical", verticalMove);
        horizontalMove = Input.GetAxisRaw("Horizontal")*speed;
        animator.SetFloat("Horizontal", horizontalMove);

        Vector3 moveDirection = new Vector3(horizontalMove, 0, verticalMove);
        // Translate defaults to local space, so movement follows the object's rotation.
        transform.Translate(moveDirection * Time.deltaTime);

        // GetKey is true every frame E is held, so each frame starts another coroutine.
        if(Input.GetKey(KeyCode.E) && coll.PuedoBloquear_Ahuizotl){
             coll.anima_ahuizotle.SetBool("Attack_ahuizotle", false);
             follow_player.vel=0;
             StartCoroutine("PuedesLastimarme");

             
        }
        if(Input.GetKeyDown(KeyCode.Q) && coll.PuedoAtacar_Ahuizotl){
            coll.obj.SetActive(false);
            if (coll.obj_2 != null) coll.obj_2.SetActive(false);
        }
        if(Input.GetKey(KeyCode.E) && coll.PuedoBloquear_Aluxe){
            coll.anima_aluxe.SetBool("Attack_aluxe", false);
            follow_player.vel=0;
            StartCoroutine("PuedesLastimarme");
        }
        if(Input.GetKeyDown(KeyCode.Q) && coll.PuedoAtacar_Aluxe){
            coll.obj.SetActive(false);
            if (coll.obj_2 != null) coll.obj_2.SetActive(false);
        }
    }

    public IEnumerator PuedesLastimarme(){
        
        // Each coroutine waits three seconds of scaled time from its own start.
        yield return new WaitForSeconds(3);
            follow_player.vel=3;

    }
}
