/*
 * Enables this object's Button and shows its Image white when a "PlayerTeam" preference is stored
 * or single-player mode is on; otherwise disables the button and greys it. It runs once in Awake
 * and again whenever another script calls Validation.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckValidation : MonoBehaviour
{
    void Awake()
    {
        Validation();
    }

    public void Validation()
    {
        if (PlayerPrefs.GetString("PlayerTeam") == string.Empty) {
            if (!PlayerPrefsX.GetBool("single_player_mode")) {
                GetComponent<Button>().interactable = false;
                GetComponent<Image>().color = Color.gray;
            }
            else {
                GetComponent<Button>().interactable = true;
                GetComponent<Image>().color = Color.white;
            }
        } else {
            GetComponent<Button>().interactable = true;
            GetComponent<Image>().color = Color.white;
        }
    }
}
