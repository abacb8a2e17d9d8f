using UnityEngine;

public class Score_counter1 : MonoBehaviour {
public Save_score saves;
public UILabel yourText;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		yourText = GetComponent<UILabel >(); //Find the UILabel attached to game object
		yourText.text = ""+saves.score;
		// The check is inclusive, so a score equal to the goal already shows green.
		if(saves.score >=saves.lvl_objective)
			{
				yourText.color = Color.green;
				
			}else{
				yourText.color = Color.red;
				
				}
			}
}
