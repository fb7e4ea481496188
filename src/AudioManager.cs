using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource goalSound;

    public void PlayGoalSound()
    {
        goalSound.Play();
    }
}
