/*
 * Drives a live TpsCtrlFilterPanel hosted in a shown Form. Each test presses the panel's buttons
 * and radio buttons by caption. It then checks FilterString, CreateRegExp, ActiveScopeFilter, the
 * selected tab and how often FilterButtonClick fired. Press selects a page by its 1-based number,
 * pumps messages, then clicks a button found only inside the selected page. Test parallelization
 * is switched off for the assembly, so these forms are created and shown one test at a time.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAVEVIO.Robotics.Tps.Controls.Tests {
    /// <summary>
    /// xUnit makes a new instance for every test, so the constructor gives each test its own form
    /// and panel and Dispose removes them.
    /// </summary>
    public class FilterPanelTests : IDisposable {
        private readonly Form _form = new Form();
        private readonly TpsCtrlFilterPanel _panel = new TpsCtrlFilterPanel();
        /// <summary>
        /// Counts every FilterButtonClick since construction; its handler is the first one added to
        /// the event.
        /// </summary>
        private int _filterEvents;

        public FilterPanelTests() {
            _form.Size = new System.Drawing.Size(640, 480);
            _form.Controls.Add(_panel);
            // Showing the form and pumping pending messages once lets it finish showing before any
            // test presses a control.
            _form.Show();
            _panel.FilterButtonClick += (sender, e) => _filterEvents++;
            Application.DoEvents();
        }

        public void Dispose() {
            _form.Dispose();
        }

        /// <summary>
        /// Searches depth first, descending into each child before moving to the next sibling.
        /// Returns the first control of type T whose Text equals text exactly, or null when none
        /// matches, which the tests use to check that a key is not shown.
        /// </summary>
        private static T Find<T>(Control root, string text) where T : Control {
            foreach( Control child in root.Controls ) {
                if( child is T && child.Text == text ) {
                    return (T)child;
                }
                T found = Find<T>(child, text);
                if( found != null ) {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Clicking within the selected page only makes captions that appear on both pages, such as
        /// Filter and Reset, resolve to the one on the chosen page.
        /// </summary>
        private void Press(int page, string text) {
            Assert.True(_panel.SetTabPage(page));
            Application.DoEvents();
            Find<Button>(Tabs.SelectedTab, text).PerformClick();
        }

        /// <summary>
        /// Relies on the tab control being the panel's first child control.
        /// </summary>
        private TabControl Tabs {
            get { return (TabControl)_panel.Controls[0]; }
        }

        private RadioButton Radio(string text) {
            return Find<RadioButton>(_panel, text);
        }

        [Fact]
        public void FilterOnAbcTabRunsHandlerWithPrefixPattern() {
            string pattern = null;
            // Added after the counting handler, so it runs during the event and captures the
            // pattern the panel gives at that moment.
            _panel.FilterButtonClick += (sender, e) => pattern = _panel.CreateRegExp();
            _panel.FilterString = "Move";
            Press(1, "Filter");
            Assert.Equal("Move", _panel.FilterString);
            Assert.Equal("^Move.*", pattern);
        }

        [Fact]
        public void PadTypesPrefixAndEveryHandlerRuns() {
            int second = 0;
            _panel.FilterButtonClick += (sender, e) => second++;
            Press(1, "M");
            Press(1, "O");
            Press(1, "Filter");
            // Pad keys append their captions: M then O gives "MO", and Filter runs both handlers
            // once.
            Assert.Equal("MO", _panel.FilterString);
            Assert.Equal("^MO.*", _panel.CreateRegExp());
            Assert.Equal(1, _filterEvents);
            Assert.Equal(1, second);
            _panel.FilterString = "";
            // An empty prefix gives an empty pattern, not "^.*".
            Assert.Equal("", _panel.CreateRegExp());
        }

        [Fact]
        public void ToggleSwapsPadBetweenLettersAndDigits() {
            // In digit mode neither the 123 caption nor the letter keys can be found anywhere in
            // the panel, while the underscore key is still there.
            Press(1, "123");
            Assert.Null(Find<Button>(_panel, "123"));
            Assert.Null(Find<Button>(_panel, "A"));
            Press(1, "_");
            Press(1, "7");
            Assert.Equal("_7", _panel.FilterString);
            // ABC switches back: letters and the 123 key return and the digit keys are gone.
            Press(1, "ABC");
            Assert.NotNull(Find<Button>(_panel, "123"));
            Assert.NotNull(Find<Button>(_panel, "A"));
            Assert.Null(Find<Button>(_panel, "7"));
        }

        [Fact]
        public void ClearEmptiesPrefixWithoutFilterEvent() {
            // Clear empties the prefix but raises no filter event.
            _panel.FilterString = "Move";
            Press(1, "Clear");
            Assert.Equal("", _panel.FilterString);
            Assert.Equal(0, _filterEvents);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void ResetOnEitherTabClearsBothAndFiltersOnce(int page) {
            // Reset from either page empties the prefix, sets scope All, checks the All radio and
            // raises the event exactly once.
            _panel.FilterString = "Move";
            _panel.ActiveScopeFilter = ScopeFilter.User;
            Press(page, "Reset");
            Assert.Equal("", _panel.FilterString);
            Assert.Equal(ScopeFilter.All, _panel.ActiveScopeFilter);
            Assert.True(Radio("All").Checked);
            Assert.Equal(1, _filterEvents);
        }

        [Fact]
        public void ScopeRadioFiltersAtOnceAndViewFilterButtonRunsHandlers() {
            Assert.True(_panel.SetTabPage(2));
            Application.DoEvents();
            // Each radio click raises the event at once without Filter, and Filter on the View
            // page adds a third event.
            Radio("Installed").PerformClick();
            Assert.Equal(ScopeFilter.Installed, _panel.ActiveScopeFilter);
            Assert.Equal(1, _filterEvents);
            Radio("User").PerformClick();
            Assert.Equal(ScopeFilter.User, _panel.ActiveScopeFilter);
            Assert.Equal(2, _filterEvents);
            Press(2, "Filter");
            Assert.Equal(3, _filterEvents);
        }

        [Theory]
        [InlineData(ScopeFilter.Installed, "Installed")]
        [InlineData(ScopeFilter.User, "User")]
        [InlineData((ScopeFilter)7, "All")]
        public void ScopeSetInCodeChecksItsRadio(ScopeFilter scope, string radio) {
            // Setting User first means the Installed case and the undefined value 7 change away
            // from an already checked radio. The value 7 is kept as set while only All is checked,
            // and setting scope from code raises no event.
            _panel.ActiveScopeFilter = ScopeFilter.User;
            _panel.ActiveScopeFilter = scope;
            Assert.Equal(scope, _panel.ActiveScopeFilter);
            foreach( string text in new[] { "All", "Installed", "User" } ) {
                Assert.Equal(text == radio, Radio(text).Checked);
            }
            Assert.Equal(0, _filterEvents);
        }

        [Fact]
        public void ViewTabHiddenAndShownAgainKeepsItsScope() {
            _panel.ActiveScopeFilter = ScopeFilter.Installed;
            // While the View tab is hidden, SetTabPage(2) fails. Showing it again restores the
            // View page with the Installed radio still checked.
            _panel.EnableViewTab = false;
            Assert.False(_panel.EnableViewTab);
            Assert.False(_panel.SetTabPage(2));
            _panel.EnableViewTab = true;
            Assert.True(_panel.EnableViewTab);
            Assert.True(_panel.SetTabPage(2));
            Application.DoEvents();
            Assert.Equal("View", Tabs.SelectedTab.Text);
            Assert.True(Radio("Installed").Checked);
            Assert.Equal(ScopeFilter.Installed, _panel.ActiveScopeFilter);
        }

        [Fact]
        public void SetTabPageSelectsOnlyPagesThatExist() {
            // Page number n selects index n-1. Out-of-range numbers return false and leave the
            // selection as it was.
            Assert.True(_panel.SetTabPage(2));
            Assert.Equal(1, Tabs.SelectedIndex);
            Assert.False(_panel.SetTabPage(0));
            Assert.False(_panel.SetTabPage(3));
            Assert.Equal(1, Tabs.SelectedIndex);
            Assert.True(_panel.SetTabPage(1));
            Assert.Equal(0, Tabs.SelectedIndex);
        }

        [Fact]
        public void DisabledPanelShowsNoScopeAndEnabledShowsStoredScope() {
            _panel.ActiveScopeFilter = ScopeFilter.Installed;
            // A disabled panel shows no checked scope radio, and the stored scope is checked again
            // once it is enabled.
            _panel.Enabled = false;
            Assert.False(Radio("All").Checked || Radio("Installed").Checked || Radio("User").Checked);
            _panel.Enabled = true;
            Assert.True(Radio("Installed").Checked);
        }

        [Fact]
        public void RemovedHandlerRunsOnNeitherFilterButton() {
            int removed = 0;
            EventHandler handler = (sender, e) => removed++;
            _panel.FilterButtonClick += handler;
            _panel.FilterButtonClick -= handler;
            // Each page's Filter button raises the event once, so the counter reaches 2 while the
            // removed handler never runs.
            Press(1, "Filter");
            Press(2, "Filter");
            Assert.Equal(2, _filterEvents);
            Assert.Equal(0, removed);
        }
    }
}
