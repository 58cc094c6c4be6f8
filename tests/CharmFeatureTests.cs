/*
 * Drives the feature through the console scene, whose threshold is 3, and checks the text and
 * pop-up state it shows.
 */
using Example;
using Xunit;

namespace Tests
{
    public class CharmFeatureTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test starts from a fresh scene with
        /// nothing banked.
        /// </summary>
        private readonly Scene _scene = new Scene();

        [Fact]
        public void StartShowsNoneBankedAndThePopUpClosed()
        {
            Assert.Equal("Banked: 0, pop-up closed", _scene.Show());
        }

        [Fact]
        public void DebugButtonAddsACharm()
        {
            _scene.Controller.AddCharm_Debug();
            Assert.Equal("1", _scene.CharmAvailableText.text);
        }

        [Fact]
        public void CollectedCharmsShowAfterSpinComplete()
        {
            _scene.Feature.OnCollect(7);
            _scene.Controller.OnSpinComplete();
            Assert.Equal("2", _scene.CharmAvailableText.text);
        }

        [Fact]
        public void PopUpOpensOnlyWithCharmsKeepsTheChoiceInRangeAndClosesOnCancelAndSpin()
        {
            var controller = _scene.Controller;
            // Nothing is banked yet, so asking for the pop-up leaves it closed.
            controller.DisplayCharmPopUp(true);
            Assert.False(_scene.PopUp.activeSelf);
            _scene.Feature.OnCollect(6);
            controller.DisplayCharmPopUp(true);
            // With 2 banked, the test expects the choice to stay between 1 and 2: decrementing
            // gives 1, and two increments stop at 2.
            controller.DecrementCharm();
            Assert.Equal("1", _scene.CharmUsedText.text);
            controller.IncrementCharm();
            controller.IncrementCharm();
            Assert.Equal("2", _scene.CharmUsedText.text);
            controller.CancelCharm();
            Assert.False(_scene.PopUp.activeSelf);
            controller.DisplayCharmPopUp(true);
            Assert.True(_scene.PopUp.activeSelf);
            controller.OnSpin();
            Assert.False(_scene.PopUp.activeSelf);
        }

        [Fact]
        public void TriggerClosesThePopUpAndTakesTheChosenCharms()
        {
            // Collecting 9 banks 3; choosing 2 and triggering leaves 1 once the spin completes.
            _scene.Feature.OnCollect(9);
            _scene.Controller.DisplayCharmPopUp(true);
            _scene.Controller.IncrementCharm();
            _scene.Controller.TriggerCharmFeature();
            _scene.Controller.OnSpinComplete();
            Assert.Equal("Banked: 1, pop-up closed", _scene.Show());
        }
    }
}
