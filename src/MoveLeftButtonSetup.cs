public class MoveLeftButtonSetup : ButtonSetup
{
    protected override void Act(PlayerController player)
    {
        player.Move(-1f);
    }
}
