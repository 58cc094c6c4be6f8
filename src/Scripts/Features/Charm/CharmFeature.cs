using UnityEngine;

namespace Features.Charm
{
    public class CharmFeature : MonoBehaviour
    {
        [SerializeField] private CharmController _charmController;
        [SerializeField] private int _threshold;

        private CharmCollection _charmCollection;

        /// <summary>
        /// Both serialized fields must be set before this runs; a null _charmController throws
        /// here.
        /// </summary>
        private void Awake()
        {
            _charmCollection = new CharmCollection(_threshold);
            _charmController.Initialize(_charmCollection);
            // Triggered charms come out of the shared collection.
            _charmController.AddCharmTriggerEvent(charms => _charmCollection.UseCharms(charms));
        }

        /// <summary>
        /// Hook up this method to the collect event to bank the count a spin collected.
        /// </summary>
        public void OnCollect(long count)
        {
            _charmCollection.AddCollection(count);
        }
    }
}
