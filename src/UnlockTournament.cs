/*
 * Unlocks league buttons from PlayerPrefs at Start. Entries 0 through "UnlockedLeague" are enabled
 * and white, the rest disabled and grey. A missing key reads as 0, so the first league is always
 * unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UnlockTournament : MonoBehaviour {
    [SerializeField]
    private GameObject[] LeagueIDs;

    // Start is called before the first frame update
    void Start() {
        Unlock();
    }

    void Unlock() {
        int lastleagueunlocked = PlayerPrefs.GetInt("UnlockedLeague");
        for (int i = 0; i <= lastleagueunlocked; i++) {
            LeagueIDs[i].GetComponent<Button>().interactable = true;
            LeagueIDs[i].GetComponent<Image>().color = Color.white;
        }
        for (int i = lastleagueunlocked + 1; i < LeagueIDs.Length; i++) {
            LeagueIDs[i].GetComponent<Button>().interactable = false;
            LeagueIDs[i].GetComponent<Image>().color = Color.gray;
        }
    }
}
