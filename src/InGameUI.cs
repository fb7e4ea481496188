/*
 * Button handler that loads the MainMenu scene.
 */
using UnityEngine;

public class InGameUI : MonoBehaviour
{
    public void BackToMain()
    {
		Application.LoadLevel ("MainMenu");
    }
}
