/*
 * Checks the charm bank's arithmetic with a threshold of 3.
 */
using Features.Charm;
using Xunit;

namespace Tests
{
    public class CharmCollectionTests
    {
        [Fact]
        public void AddCollectionBanksACharmPerThresholdAndKeepsTheRest()
        {
            var collection = new CharmCollection(3);
            // Collecting 7 is 2 full thresholds with 1 left over; adding 1 makes 2 left over, and
            // one more completes a third charm.
            collection.AddCollection(7);
            Assert.Equal(2, collection.GetCharmCount());
            Assert.True(collection.IsCharmTriggered());
            collection.AddCollection(1);
            Assert.Equal(2, collection.GetCharmCount());
            Assert.False(collection.IsCharmTriggered());
            collection.AddCollection(1);
            Assert.Equal(3, collection.GetCharmCount());
            Assert.True(collection.IsCharmTriggered());
        }

        [Fact]
        public void ResetCollectionDropsProgressAndKeepsTheBank()
        {
            var collection = new CharmCollection(3);
            collection.AddCollection(5);
            // Of the 5 collected, 1 is banked and 2 are pending; the reset drops those 2, so the
            // later 2 fall short of a new charm.
            collection.ResetCollection();
            collection.AddCollection(2);
            Assert.Equal(1, collection.GetCharmCount());
        }

        [Fact]
        public void UseCharmsTakesAtMostWhatIsBanked()
        {
            var collection = new CharmCollection(3);
            collection.AddCollection(6);
            Assert.Equal(1, collection.UseCharms(1));
            // Collecting 6 banks 2; after 1 is used only 1 remains, so asking for 5 returns 1.
            Assert.Equal(1, collection.UseCharms(5));
            Assert.Equal(0, collection.GetCharmCount());
        }
    }
}
