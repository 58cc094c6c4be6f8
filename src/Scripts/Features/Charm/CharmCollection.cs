/*
 * Counts collected progress toward a threshold and turns each full threshold's worth into one
 * banked charm, which callers later spend through UseCharms. AddCollection updates both the bank
 * and the triggered flag that IsCharmTriggered reports.
 */
namespace Features.Charm
{
    public class CharmCollection : ICharmCollector
    {
        public bool CharmTriggered { get; private set; }
        public long BankedCharms { get; private set; }
        
        /// <summary>
        /// Progress not yet turned into a charm; after AddCollection it stays below the threshold.
        /// </summary>
        private long _collectionCount;
        private long _threshold;

        public CharmCollection(int threshold)
        {
            BankedCharms = 0;
            _collectionCount = 0;
            _threshold = threshold;
            CharmTriggered = false;
        }

        public bool IsCharmTriggered()
        {
            return CharmTriggered;
        }

        public long GetCharmCount()
        {
            return BankedCharms;
        }

        public void ResetCollection()
        {
            _collectionCount = 0;
        }

        public void AddCollection(long count)
        {
            _collectionCount += count;
            if (_collectionCount >= _threshold)
            {
                // Each pass banks one charm and removes one threshold; for example, with threshold
                // 10, progress 7 and an added 25, the total of 32 becomes 3 charms with 2 left
                // over.
                while(_collectionCount >= _threshold)
                {
                    BankedCharms++;
                    _collectionCount-= _threshold;
                }
                CharmTriggered = true;
            }
            else
            {
                CharmTriggered = false;
            }
        }

        public long UseCharms(long count)
        {
            var charmsUsed = 0L;
            // Requests above the bank are clamped, so the return value is the number actually
            // spent.
            if (count > BankedCharms)
            {
                charmsUsed = BankedCharms;
                BankedCharms = 0;
            }
            else
            {
                charmsUsed = count;
                BankedCharms -= count;
            }
            return charmsUsed;
        }
        
        public void Debug_AddCharm()
        {
            BankedCharms++;
        }
    }
}
