/*
 * Button whose hidden PerformClick raises Click by calling OnClick directly.
 */
using System;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls {
	internal class FilterButton : Button {
		public new void PerformClick() {
			base.OnClick( EventArgs.Empty );
		}
	}
}
