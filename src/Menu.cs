/*
 * Plays a Timeline on demand and switches scene when it ends. Awake hooks the PlayableDirector's
 * played and stopped events, and StartTimeLine starts playback. The stopped handler re-enables the
 * lobby camera hidden in Start and loads build index 1.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
public class Menu : MonoBehaviour
{
    PlayableDirector director;

    public GameObject cam_lobby;
    // Start is called before the first frame update
    void Awake()
    {
        // Requires a PlayableDirector on this same object.
        director = GetComponent<PlayableDirector>();
        director.played += Director_Played;
        director.stopped += Director_Stopped;
    }
    void Start()
    {
        cam_lobby.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void Director_Played(PlayableDirector obj)
    {
        Debug.Log("Comienza TimeLine");
    }
    void Director_Stopped(PlayableDirector obj)
    {
        Debug.Log("Termina Timeline");
        cam_lobby.SetActive(true);
        SceneManager.LoadScene(1);
    }
    public void StartTimeLine()
    {
        director.Play();
    }
    public void Button_Jugar()
    {
      Debug.Log("Jugar jueguito");

    }
}
