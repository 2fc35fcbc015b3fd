using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    public static int skillPoints;
	public Text strText;
	public Text chaText;
	public Text intText;
	public Text skillTextinput;
	public static int[] statray = new int[3];
    // Start is called before the first frame update
    void Start()
    {
		// The upper bound is exclusive, so players get 5 to 9 points.
		skillPoints = Random.Range(5, 10);
		Debug.Log(skillPoints);
        // Index 0 is Str, 1 is Cha, 2 is Int; the button handlers rely on this order.
        statray[0] = 1;
		statray[1] = 2;
		statray[2] = 3;
    }

    // Update is called once per frame
    void Update()
    {
		
		skillTextinput.text = "Skill points:" + skillPoints;
        strText.text = "Str: " + statray[0];
        chaText.text = "Cha: " + statray[1];
        intText.text = "Int: " + statray[2];
        Debug.Log("Yes, I am running.");
    }
}
