/*
 * Spins a wheel after accelerate is called. Speed rises by 10 per frame until it reaches 1000
 * degrees per second. From then on it sets Mov.rotating, which starts the car's sway.
 */
using UnityEngine;

public class Wheel_Animation : MonoBehaviour
{
	
	public float rotation_speed;
	public bool rotating;
	public car_slight_movement Mov;
	public GameObject effect;
	// Use this for initialization
	void Start ()
	{
		rotation_speed = 0;
	}
	
	public void accelerate ()
	{
		
				rotating = true;
				audio.Play();
		
	
		
		}
		
	
	// Update is called once per frame
	void Update ()
	{
	
				
		
		if (rotating) {
			
				effect.SetActive(true);
			
				if (rotation_speed < 1000f) { 
					
						rotation_speed += 10f; 		

				}else{
					
						Mov.rotating = true;
				}

					this.transform.Rotate (-rotation_speed * Time.deltaTime, 0, 0);
		}
	}
}
