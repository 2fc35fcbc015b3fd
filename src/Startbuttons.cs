using UnityEngine;
using UnityEngine.SceneManagement;

public class Startbuttons : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
	
	public void Startgame ()
    {
        // Loads whatever scene sits at build index 1.
        SceneManager.LoadScene(1);
    }
	
	public void Closegame ()
    {
        Application.Quit();
    }
}
