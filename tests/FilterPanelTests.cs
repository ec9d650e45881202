using System;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAVEVIO.Robotics.Tps.Controls.Tests {
    public class FilterPanelTests : IDisposable {
        private readonly Form _form = new Form();
        private readonly TpsCtrlFilterPanel _panel = new TpsCtrlFilterPanel();
        private int _filterEvents;

        public FilterPanelTests() {
            _form.Size = new System.Drawing.Size(640, 480);
            _form.Controls.Add(_panel);
            _form.Show();
            _panel.FilterButtonClick += (sender, e) => _filterEvents++;
            Application.DoEvents();
        }

        public void Dispose() {
            _form.Dispose();
        }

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

        private void Press(int page, string text) {
            Assert.True(_panel.SetTabPage(page));
            Application.DoEvents();
            Find<Button>(Tabs.SelectedTab, text).PerformClick();
        }

        private TabControl Tabs {
            get { return (TabControl)_panel.Controls[0]; }
        }

        [Fact]
        public void FilterOnAbcTabRunsHandlerWithPrefixPattern() {
            string pattern = null;
            _panel.FilterButtonClick += (sender, e) => pattern = _panel.CreateRegExp();
            _panel.FilterString = "Move";
            Press(1, "Filter");
            Assert.Equal("Move", _panel.FilterString);
            Assert.Equal("^Move.*", pattern);
        }
    }
}
