using UnityEngine;

public class ButtonSetup : MonoBehaviour
{
    // The tags that Spawner's players carry
    public enum PlayerTag
    {
        lGK,
        lStriker,
        rGK,
        rStriker
    }

    public PlayerTag playerTag;

    // Called by the on-screen button's press
    public void Press()
    {
        Act(GameObject.FindGameObjectWithTag(playerTag.ToString()).GetComponent<PlayerController>());
    }

    protected virtual void Act(PlayerController player)
    {
        player.Jump();
    }
}
