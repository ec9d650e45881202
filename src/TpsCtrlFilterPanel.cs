/*
 * A framed control holds two tabs that set a filter: a text page (ABC) and an optional scope page
 * (View). Subscribers to FilterButtonClick are attached to the filter buttons of both pages, so a
 * single handler runs whichever page triggers it. Both pages' reset buttons lead to OnReset_Click.
 * That method clears both pages and then raises the ABC filter click, so subscribers filter again
 * on the cleared state. CreateRegExp turns the text into a prefix pattern, and Paint draws a black
 * border one pixel wide around the control.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using DRAVEVIO.Robotics.Dcl;
using DRAVEVIO.Robotics.Tps.Resources;
using DRAVEVIO.Robotics.Tps.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls {
    public class TpsCtrlFilterPanel : TpsControl {
        protected DRAVEVIO.Robotics.Tps.Windows.Forms.TabControl _tabCtrl;
        private TpsViewTabPage _tbView;
        protected TpsABCTabPage _tbABC;
        /// <summary>
        /// The tab control is inset by this width on the top and left and is 2 pixels smaller than
        /// the panel (391x298 inside 393x300), so the painted border stays visible around it.
        /// </summary>
        private int _borderWidth = 1;

        private SolidBrush _brush;
        private TpsResourceManager _tpsRM;

        /// <summary>
        /// _tpsRM must exist before InitializeComponent, which reads the tab captions from it.
        /// </summary>
        public TpsCtrlFilterPanel() {
            _tpsRM = new TpsResourceManager();
            InitializeComponent();
            _brush = new SolidBrush( Color.Black );
            this.Paint += new PaintEventHandler( TpsCtrlFilterPanel_Paint );
        }
        
        /// <summary>
        /// The IsDisposed guard turns a second call into a no-op, including the base call.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( !IsDisposed ) {
                if(disposing){
                    if(_tbView != null){
                        _tbView.Dispose();
                    }
                    _tbView = null;

                    if(_tbABC != null){
                        _tbABC.Dispose();
                    }
                    _tbABC = null;

                    if(_tabCtrl != null){
                        _tabCtrl.Dispose();
                    }
                    _tabCtrl = null;
                    
                    if( _brush != null ) {
                        _brush.Dispose();
                    }
                    _brush = null;
                }
                base.Dispose(disposing);
            }
        }
        
        /// <summary>
        /// Each handler is added to both pages, so removing it must also go through here to detach
        /// it from both.
        /// </summary>
        public event EventHandler FilterButtonClick {
            add { 
                _tbABC.FilterClick += value; 
                _tbView.FilterClick += value;
            }
            remove { 
                _tbABC.FilterClick -= value; 
                _tbView.FilterClick -= value;
            } 
        }

        /// <summary>
        /// The page object is only added or removed, never recreated; re-adding puts it after the
        /// ABC page. Dispose still releases it while it is detached.
        /// </summary>
        public bool EnableViewTab {
            get {
                return _tabCtrl.TabPages.Contains(_tbView);
            }
            set {
                try {
                    if(value == true ){
                        if(!_tabCtrl.TabPages.Contains(_tbView)){
                            _tabCtrl.TabPages.Add(_tbView);
                        }
                    }else {
                        if(_tabCtrl.TabPages.Contains(_tbView)){
                            _tabCtrl.TabPages.RemoveAt(_tabCtrl.TabPages.IndexOf(_tbView));
                        }
                    }
                }
                catch( Exception exc ) {
                    ExceptionHelp.GenerateException( this, "set EnableViewTab", exc );
                }
            }
        }

        public ScopeFilter ActiveScopeFilter {
            get {
                return _tbView.ActiveScopeFilter;
            }
            set {
                try {
                    _tbView.ActiveScopeFilter = value;
                }
                catch( Exception exc ) {
                    ExceptionHelp.GenerateException( this, "set ActiveScopeFilter", exc );
                }
            }
        }

        public string FilterString {
            get {
                return _tbABC.TargetText;
            }
            set {
                try {
                    _tbABC.TargetText = value;
                }
                catch( Exception exc ) {
                    ExceptionHelp.GenerateException( this, "set FilterString", exc );
                }
            }
        }

        /// <summary>
        /// Empty text yields an empty string; otherwise the text is inserted as is between "^" and
        /// ".*", e.g. "my_" becomes "^my_.*", which matches any string that begins with it.
        /// </summary>
        public string CreateRegExp() {
            string    retVal = String.Empty;
            try {
                if( _tbABC.TargetText != String.Empty ) {
                    StringBuilder sb = new StringBuilder("^");
                    sb.Append(_tbABC.TargetText);
                    sb.Append(".*");
                    retVal = sb.ToString();
                }
            }
            catch( Exception exc ) {
                ExceptionHelp.GenerateException( this, "CreateRegExp", exc );
            }    
            
            return retVal;
        }

        /// <summary>
        /// Page numbers are 1-based: 1 selects index 0. With the view tab disabled, Count is 1, so
        /// 2 returns false and leaves the selection unchanged.
        /// </summary>
        public bool SetTabPage(int page){

            try{
                if(page > 0 && page <= _tabCtrl.TabPages.Count){
                    _tabCtrl.SelectedIndex = page -1;
                }else {
                    return false;
                }
            }catch(GeneralException exc){
                ExceptionHelp.ReThrowException(this,"SetTabPage",exc);
            }catch(Exception exc){
                ExceptionHelp.GenerateException(this,"SetTabPage",exc);
            }
            
            return true;
        }

        /// <summary>
        /// The left is 638 - 393 = 245, so the right edge sits at x 638. The ABC page is added
        /// first and is therefore tab 1 for SetTabPage.
        /// </summary>
        private void InitializeComponent() {
            _tabCtrl = new DRAVEVIO.Robotics.Tps.Windows.Forms.TabControl();
            _tbView = new TpsViewTabPage();
            _tbABC = new TpsABCTabPage();
            
            this.Size     = new Size(393,300);
            this.Location = new Point(638 - this.Width,20);

            _tabCtrl.Size          = new Size(391,298);
            _tabCtrl.Location      = new Point(_borderWidth,_borderWidth);
            
            _tbView.Size       = _tabCtrl.Size;
            _tbView.Location   = new Point(0,50);
            _tbView.Text       = _tpsRM.GetString("CINSTR_EXP_VIEW");
            _tbView._resetBtn.Click += new System.EventHandler(OnReset_Click);
            
            _tbABC.Size       = _tabCtrl.Size;
            _tbABC.Location   = new Point(0,50);
            _tbABC.Text       = _tpsRM.GetString("CINSTR_EXP_ABC");
            _tbABC._resetBtn.Click += new System.EventHandler(OnReset_Click);
            
            _tabCtrl.TabPages.Add(_tbABC);
            _tabCtrl.TabPages.Add(_tbView);

            this.Controls.Add(_tabCtrl);
        }

        /// <summary>
        /// Four strips are drawn along the top, right, bottom and left edges; with width 1 and a
        /// 393-pixel panel, the right strip is at x 392.
        /// </summary>
        private void _drawBorder(PaintEventArgs pe) {
            try {
                pe.Graphics.FillRectangle(_brush, 0, 0, this.Width, _borderWidth);
                pe.Graphics.FillRectangle(_brush, this.Width - _borderWidth, 0, _borderWidth, this.Height);
                pe.Graphics.FillRectangle(_brush, 0, this.Height - _borderWidth, this.Width, _borderWidth);
                pe.Graphics.FillRectangle(_brush, 0, 0, _borderWidth, this.Height);
            }
            catch( Exception exc ) {
                ExceptionHelp.GenerateException( this, "_drawBorder", exc );
            }
        }

        private void TpsCtrlFilterPanel_Paint( object sender, PaintEventArgs pe ) {
            try {
                _drawBorder( pe );
            }
            catch( Exception exc ) {
                ExceptionHelp.HandleException( this, "TpsCtrlFilterPanel_Paint", exc );
            }
        }

        /// <summary>
        /// Both pages are reset before the click so that subscribers see text and scope already
        /// cleared. A single raise on the ABC page is enough, because FilterButtonClick subscribers
        /// sit on both pages. The method is virtual so subclasses can replace the reset sequence.
        /// </summary>
        protected virtual void OnReset_Click(object sender, System.EventArgs e) {
            try {
                _tbView.ResetFilter();
                _tbABC.ResetFilter();
        
                _tbABC.FilterButtonClick();
            }
            catch( Exception exc ) {
                ExceptionHelp.HandleException( this, "OnReset_Click", exc );
            }
        }
    }
}
