/*
 * Drives the charm UI: it shows the banked count, opens a popup where the player picks how many
 * charms to use, and forwards that choice to a registered CharmTriggerEvent handler. Initialize
 * must supply the collector before Start, because Start reads the banked count from it; spin
 * events close the popup and refresh the count.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Features.Charm
{
    public class CharmController : MonoBehaviour
    {
        [SerializeField] private Text CharmAvailableText;
        [SerializeField] private GameObject _availableCharmsPopUp;
        [SerializeField] private Text _charmUsedText;
        
        /// <summary>
        /// Number chosen in the popup; DisplayCharmPopUp resets it to 1 and IncrementCharm caps it
        /// at the banked count.
        /// </summary>
        private long _charmUsed;

        private CharmTriggerEvent _charmTriggerEvent;
        private ICharmCollector _charmCollector;

        private void Start()
        {
            _charmUsed = 0;
            UpdateCharmsAvailable();
            _availableCharmsPopUp.SetActive(false);
        }

        public void Initialize(ICharmCollector collector)
        {
            _charmCollector = collector;
        }

        public void AddCharm_Debug()
        {
            Debug.Log("Adding charm");
            _charmCollector.Debug_AddCharm();
            UpdateCharmsAvailable();
        }

        public void AddCharmTriggerEvent(CharmTriggerEvent call)
        {
            // Assignment replaces any earlier handler rather than adding to it.
            _charmTriggerEvent = call;
        }

        /// <summary>
        /// Hook up this method to OnSpin event to disable popup on spin.
        /// </summary>
        public void OnSpin()
        {
            if (IsCharmPopUpActive())
            {
                DisplayCharmPopUp(false);
            }
        }
        
        /// <summary>
        /// Hook up to Spin Complete event to update banked count
        /// </summary>
        public void OnSpinComplete()
        {
            UpdateCharmsAvailable();
        }

        public void UpdateCharmsAvailable()
        {
            CharmAvailableText.text = _charmCollector.GetCharmCount().ToString();
        }

        public void DisplayCharmPopUp(bool display)
        {
            // The popup opens only when at least one charm is banked, so the selection starts at a
            // valid 1.
            if (display && _charmCollector.GetCharmCount() > 0)
            {
                _charmUsed = 1;
                _charmUsedText.text = _charmUsed.ToString();
                _availableCharmsPopUp.SetActive(true);
            }
            else
            {
                _availableCharmsPopUp.SetActive(false);
            }
        }

        public void IncrementCharm()
        {
            if (_charmUsed < _charmCollector.GetCharmCount())
            {
                _charmUsed++;
                _charmUsedText.text = _charmUsed.ToString();
            }
        }

        public void DecrementCharm()
        {
            // Keeps the selection at one or more.
            if (_charmUsed > 1)
            {
                _charmUsed--;
                _charmUsedText.text = _charmUsed.ToString();
            }
        }

        public void TriggerCharmFeature()
        {
            // Only hands the selection to the handler; the banked count is not changed here, and
            // if no handler was set the popup is just hidden.
            _availableCharmsPopUp.SetActive(false);
            if (_charmTriggerEvent != null)
            {
                _charmTriggerEvent(_charmUsed);
            }
        }

        public void CancelCharm()
        {
            DisplayCharmPopUp(false);
        }

        public bool IsCharmPopUpActive()
        {
            return _availableCharmsPopUp.activeSelf;
        }
    }
}
