/*
 * Chases the player's position, captured each physics step while a Player-tagged collider stays in
 * the trigger, at vel units per second, and retags itself with newtag on contact.
 */
using UnityEngine;

public class Seguir_Player : MonoBehaviour
{
  private Vector3 Pos_player;
  public GameObject PlayerM;
  bool perseguirP;
  public string newtag = "newtag";
  public int vel;
  // Start is called before the first frame update
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {
    if (perseguirP)
    {
      transform.position = Vector3.MoveTowards(transform.position, Pos_player, vel * Time.deltaTime);
    }
    // Chasing stops when the stored point is more than 12 units away.
    if (Vector3.Distance(transform.position,Pos_player)>12)
    {
      perseguirP = false;
    }
  }
  private void OnTriggerStay(Collider collision)
  {
    if (collision.tag.Equals("Player"))
    {
      Debug.Log("Has entrado al trigger");
      Pos_player = PlayerM.transform.position;
      perseguirP = true;
      this.gameObject.tag = newtag;


    }
  }
}
