/*
 * Builds one window with a list of sample names beside a TpsCtrlFilterPanel. Each time the panel
 * raises FilterButtonClick, the handler reads the panel's regular expression and scope and refills
 * the list with the samples that pass both.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls.Example {
    /// <summary>
    /// Does a host's part: lists sample names beside the filter panel and keeps the ones that
    /// match the panel's pattern and scope each time the filter event is raised.
    /// </summary>
    public static class Program {
        /// <summary>
        /// Each name carries the scope it is compared against. A panel scope of ScopeFilter.All
        /// skips that comparison, so both groups stay in.
        /// </summary>
        private static readonly (string Name, ScopeFilter Scope)[] Samples = {
            ("MoveLinear", ScopeFilter.Installed), ("MoveJoint", ScopeFilter.Installed),
            ("MoveCircle", ScopeFilter.Installed), ("SetOutput", ScopeFilter.Installed),
            ("WaitTime", ScopeFilter.Installed), ("WriteText", ScopeFilter.Installed),
            ("main", ScopeFilter.User), ("MoveToHome", ScopeFilter.User), ("PickPart", ScopeFilter.User),
            ("PlacePart", ScopeFilter.User), ("Pick_2", ScopeFilter.User)
        };

        [STAThread]
        public static void Main() {
            Form form = new Form();
            form.Text = "Filter panel example";
            form.ClientSize = new Size(640, 480);
            TpsCtrlFilterPanel panel = new TpsCtrlFilterPanel();
            ListBox list = new ListBox();
            // The list sits left of the panel, starting 10 pixels from the form's edge and ending
            // 10 pixels short of the panel, at the same top and height. These values are the
            // panel's bounds as its constructor left them.
            list.Bounds = new Rectangle(10, panel.Top, panel.Left - 20, panel.Height);
            // Until the first filter event the list shows every sample, unfiltered.
            list.Items.AddRange(Samples.Select(sample => sample.Name).ToArray());
            panel.FilterButtonClick += (sender, e) => {
                string pattern = panel.CreateRegExp();
                ScopeFilter scope = panel.ActiveScopeFilter;
                // For example, pattern "^Move.*" with scope Installed keeps MoveLinear, MoveJoint
                // and MoveCircle, and with scope User keeps MoveToHome. IgnoreCase lets "^MO.*"
                // match the same names, and an empty pattern matches every name.
                string[] kept = Samples
                    .Where(sample => scope == ScopeFilter.All || sample.Scope == scope)
                    .Where(sample => Regex.IsMatch(sample.Name, pattern, RegexOptions.IgnoreCase))
                    .Select(sample => sample.Name).ToArray();
                // Clearing before adding makes each event replace the list instead of appending to
                // it.
                list.Items.Clear();
                list.Items.AddRange(kept);
                Console.WriteLine("filter \"{0}\" {1}: {2}", pattern, scope, string.Join(" ", kept));
            };
            form.Controls.Add(list);
            form.Controls.Add(panel);
            // Blocks until the form is closed.
            Application.Run(form);
        }
    }
}
