/*
 * Activates EnemyArcher10 on the first frame this object's ARCH_Dying animation is seen playing.
 */
using UnityEngine;

[System.Serializable]
public class callEnemyArcher10 : MonoBehaviour {
	public GameObject EnemyArcher10;
	public bool check;
	public virtual void  Start (){
	 check = true; 
	}
	public virtual void  Update (){  
	   if(GetComponent<Animation>().IsPlaying("ARCH_Dying") && check)
	   {
	   EnemyArcher10.SetActive(true);
	    // Clearing check stops later frames of the same dying animation from triggering again.
	    check = false;
	   }
	}
	public virtual void  Main (){}
}
