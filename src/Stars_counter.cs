/*
 * Counts drift points. On each frame that saves.drifting is set, stars grows by multiplier, which
 * steps up as the total rises. When drifting stops, stars is added to saves.score and then reset
 * along with the multiplier.
 */
using UnityEngine;

public class Stars_counter : MonoBehaviour {
	
	public Save_score saves;
	public UILabel yourText;
	public int multiplier = 1;	
	void Start () {
				saves.score=0;
		}
	
	// Update is called once per frame
	void Update () {
		yourText = GetComponent<UILabel >(); //Find the UILabel attached to game object
		if(saves.drifting)
			{
				yourText.color = Color.blue;
						saves.stars += multiplier;
				if(saves.stars >200 && saves.stars <600)
					{
						multiplier = 2;
						yourText.color = Color.green;
						
						}
				if(saves.stars >600 && saves.stars <1000)
					{
					multiplier = 3;
					yourText.color = Color.yellow;
					
						}
				// Between 1000 and 1500 no branch matches, so multiplier stays at 3.
				if(saves.stars >1500)
					{
					multiplier = 4;
					yourText.color = Color.magenta;
					
						}
				
				}else{
					saves.score += saves.stars ;
					saves.stars= 0;
					yourText.color = Color.red;
					multiplier = 1;
				}
			
			yourText.text =""+saves.stars+" X"+multiplier  ;
			
		
	
	
		}
}
