/// <summary>
/// The enemy stat bar ("EnemyStatUI"), shown and hidden like the other bars.
/// </summary>
public class TopPanelEnemyEffect : TopPanelEffect
{
}
