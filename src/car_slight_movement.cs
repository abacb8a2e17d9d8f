/*
 * Sways this object side to side once rotating is set. Nine seconds after start, it also moves Car
 * forward at 30 units per second.
 */
using UnityEngine;
using System.Collections;

public class car_slight_movement : MonoBehaviour {
	
	public GameObject Car;
	public bool rotating;
	public float speed;
	public int direction=1;
	public bool launching;
	// Use this for initialization
	void Start () {
	
	StartCoroutine(WaitAndLaunch(9f));
	}
	
	// Update is called once per frame
	void Update () {
		
		if(rotating){
			if(direction ==1)
				{
					// speed climbs by one per frame to 21, then falls to -21 and back again. The
					// sway rate therefore swings between about plus and minus 21 degrees per
					// second.
					speed++;
					if(speed>20f)
						{
							direction = 0;
						
							}
				}else{
					speed--;
					if(speed<-20f)
					{
						direction = 1;
						
					}
					
			}
			
			this.transform.Rotate(0, speed*Time.deltaTime, 0);				
			}
		if(launching){
			Car.transform.Translate (0, 0, 30f*Time.deltaTime);
			}
	}
	
	IEnumerator WaitAndLaunch(float waitTime) {
    yield return new WaitForSeconds(waitTime);
    launching = true;
}
}
