/*
 * Declares the charm collector contract and the callback that receives how many charms the player
 * chose.
 */
namespace Features.Charm
{
    public delegate void CharmTriggerEvent(long charms);
    
    public interface ICharmCollector
    {
        bool IsCharmTriggered();
        long UseCharms(long charms);

        long GetCharmCount();
        void Debug_AddCharm();
    }
}
