/*
 * Counts the medals saved in PlayerPrefs for levels 1 to 30 and uses the total to unlock worlds
 * and label them. Awake stores the total in medals and hides each world's lock once its threshold
 * is met. Start then fills the labels from that same total. Each world spans five consecutive
 * levels, so world n starts at level 5(n-1)+1. worldLocks[0] belongs to world 2, while
 * medalTextLable[0] belongs to world 1.
 */
using UnityEngine;
using System.Collections;

public class WorldsManager : MonoBehaviour 
{
	public static int level_2_unlock_req = 3;
	public static int level_3_unlock_req = 6;
	public static int level_4_unlock_req = 9;
	public static int level_5_unlock_req = 12;
	public static int level_6_unlock_req = 15;
	/// <summary>
	/// Since medals is never negative, this threshold always hides the sixth lock.
	/// </summary>
	public static int level_7_unlock_req = -1;

	private int medals = 0;
	public GameObject[] worldLocks;
	public GameObject[] worldButtons;
	public GameObject[] medalTextLable;

	public void Awake() {
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;

		medals = 0;
		//count how many medals the user has in total
		for (int i = 1; i <= 30; i++) if (PlayerPrefs.GetInt("MedalForLevel_" + i) != 0) medals++;
		print("We have "+medals+" medal(s) in total.");

		//set the locks for every world
		for (int i = 0; i < worldLocks.Length; i++) worldLocks[i].SetActive(true); //enable all locks
		// All locks are enabled first, so only met thresholds hide one; with 7 medals, the locks
		// for worlds 2 and 3 hide and world 4's (9) stays.
		if (medals >= level_2_unlock_req) worldLocks[0].SetActive(false); //disable lock if user has collected enough medals
		if (medals >= level_3_unlock_req) worldLocks[1].SetActive(false);
		if (medals >= level_4_unlock_req) worldLocks[2].SetActive(false);
		if (medals >= level_5_unlock_req) worldLocks[3].SetActive(false);
		if (medals >= level_6_unlock_req) worldLocks[4].SetActive(false);
		if (medals >= level_7_unlock_req) worldLocks[5].SetActive(false);
	}

	public IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.05f); //wait before setting text, avoiding bug with instantiating text

		//set the medal texts for each world
		medalTextLable[0].GetComponent<TextMesh>().text = countEpisodeMedals(1)+"/5";
		
		// Unlocked worlds show their medal count out of five; locked ones show the number of
		// medals still required to unlock, e.g. " x  3".
		if (medals >= level_2_unlock_req) medalTextLable[1].GetComponent<TextMesh>().text = countEpisodeMedals(6)+"/5";
		else medalTextLable[1].GetComponent<TextMesh>().text = " x  "+level_2_unlock_req+"";
		
		if (medals >= level_3_unlock_req) medalTextLable[2].GetComponent<TextMesh>().text = countEpisodeMedals(11)+"/5";
		else medalTextLable[2].GetComponent<TextMesh>().text = " x  "+level_3_unlock_req+"";
		
		if (medals >= level_4_unlock_req) medalTextLable[3].GetComponent<TextMesh>().text = countEpisodeMedals(16)+"/5";
		else medalTextLable[3].GetComponent<TextMesh>().text = " x  "+level_4_unlock_req+"";
		
		if (medals >= level_5_unlock_req) medalTextLable[4].GetComponent<TextMesh>().text = countEpisodeMedals(21)+"/5";
		else medalTextLable[4].GetComponent<TextMesh>().text = " x  "+level_5_unlock_req+"";
		
		if (medals >= level_6_unlock_req) medalTextLable[5].GetComponent<TextMesh>().text = countEpisodeMedals(26)+"/5";
		else medalTextLable[5].GetComponent<TextMesh>().text = " x  "+level_6_unlock_req+"";
	}

	public int countEpisodeMedals(int _episodeLevelsStartIndex)
	{
		int medalsInEpisode = 0;
		// Counts levels start to start+4, e.g. 6 to 10; a missing key reads as 0, so unsaved
		// levels don't count.
		for (int i = _episodeLevelsStartIndex; i < _episodeLevelsStartIndex+5; i++) if (PlayerPrefs.GetInt("MedalForLevel_" + i) != 0) medalsInEpisode ++;
		
		return medalsInEpisode;
	}
}
