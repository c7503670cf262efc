/*
 * Switches between two level setups, each made of a player, a stag group and a patrol-point group,
 * using static flags. Update first applies whichever flag is set. It then rebuilds the flags and
 * numOfStags from whichever player is active, so the active player picks the block that runs on
 * the next frame.
 */
using UnityEngine;

[System.Serializable]
public class LevelControl : MonoBehaviour {


	public GameObject  FirstArcherPlayer;
	public GameObject SecondArcherPlayer;
	
	public GameObject FirstLevelStags;
	public GameObject secondLevelStags;
	
	public GameObject FirstPatrolpoints;
	public GameObject secondPatrolpoits;
	
	[System.NonSerialized]
	public static bool levelFirst = true;
	[System.NonSerialized]
	public static bool LevelSecond;
	/// <summary>
	/// 10 while the first player is active, 15 while the second one is.
	/// </summary>
	[System.NonSerialized]
	public static int numOfStags;
	

	
	public virtual void Start () {

	}
	
	public virtual void Update () {

		// LevelSecond is tested before levelFirst, so when both are set, the second setup is
		// applied first and levelFirst is then cleared.
		if(LevelSecond)
		{
			print("levelscond");
			levelFirst= false;
			FirstArcherPlayer.SetActive(false);
			FirstLevelStags.SetActive(false);
			FirstPatrolpoints.SetActive(false);
			SecondArcherPlayer.SetActive(true);
			secondLevelStags.SetActive(true);
			secondPatrolpoits.SetActive(true);
			
			
			LevelSecond =false;
			
		}
		if(levelFirst)
		{
			print("levelfirst");
			LevelSecond =false;
			FirstArcherPlayer.SetActive(true);
			FirstLevelStags.SetActive(true);
			FirstPatrolpoints.SetActive(true);
			SecondArcherPlayer.SetActive(false);
			secondLevelStags.SetActive(false);
			secondPatrolpoits.SetActive(false);
			
			levelFirst = false;
		}
		
	
		
		// For example, with the first player active, numOfStags becomes 10 and levelFirst is set
		// again, so the first block runs again next frame.
		if(FirstArcherPlayer.activeInHierarchy){
			numOfStags = 10;
			levelFirst =true;
			LevelSecond =false;
		
		}
		if(SecondArcherPlayer.activeInHierarchy){
			numOfStags = 15;
			levelFirst = false;
			LevelSecond = true;
			
			
		}
	
	}
	public virtual void Main(){}
}
