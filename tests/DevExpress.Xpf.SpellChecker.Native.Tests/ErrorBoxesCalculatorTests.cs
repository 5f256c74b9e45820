using Xunit;

namespace DevExpress.Xpf.SpellChecker.Native.Tests
{
    // CalculateErrorBoxes itself does not run under Mono: every box it computes reads the editor's Padding, a
    // PresentationFramework type Mono does not ship, and its full pass queues slices through a Dispatcher.BeginInvoke
    // overload Mono's WindowsBase leaves unimplemented. The rule it uses to tell a one-line error from one spanning
    // lines runs here.
    public class ErrorBoxesCalculatorTests
    {
        [Theory]
        [InlineData(10.4, 9.6, 0)]
        [InlineData(10.5, 10.4, 1)]
        [InlineData(20, 40, -1)]
        public void CompareCoordinates_ComparesTheValuesRoundedToWholeUnits(double val1, double val2, int expected)
        {
            Assert.Equal(expected, ErrorBoxesCalculator.CompareCoordinates(val1, val2));
        }
    }
}
