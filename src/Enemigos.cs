using UnityEngine;

public class Enemigos : MonoBehaviour
{
  public Controles_Player control_player;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Damage()
    {
      control_player.vida -= 1;
      // Checks equality only, so if vida starts at or drops below zero this message never prints.
      if (control_player.vida==0)
      {
        Debug.Log("Te quedaste sin vida");
      }
    }
}
