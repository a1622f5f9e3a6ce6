// Stand-in for the host main frame's torneTec.XDeskFrameLib2 type library, which no registry serves:
// its interfaces, and a plain main window (a Form) whose control bar is a TabControl.
using System.Collections.Generic;
using System.Windows.Forms;

namespace torneTec.XDeskFrameLib2
{
    /// <summary>
    /// State changes that a control-bar tab reports to its observers.
    /// </summary>
    public enum EXFControlbarTabStateChange
    {
        xfcbtscClickedInactive,
        xfcbtscActivated
    }

    public interface IXFControlbarTab
    {
        int Id { get; }
    }

    public interface IXFControlbarTabEvents
    {
        void TabStateChanged( IXFControlbarTab tab, EXFControlbarTabStateChange state );
    }

    public interface IXFControlbars
    {
        /// <summary>
        /// Adds a tab that hosts the given control.
        /// </summary>
        IXFControlbarTab AddTab( string caption, Control control );

        /// <summary>
        /// Attaches an observer to the tab with the given id and returns its cookie.
        /// </summary>
        int AttachTabIdObserver( int tabId, IXFControlbarTabEvents observer );

        /// <summary>
        /// Detaches the observer attached with the given cookie.
        /// </summary>
        void DetachTabIdObserver( int cookie );
    }

    public interface IXFMainWindow
    {
        IXFControlbars Controlbars { get; }
    }

    /// <summary>
    /// A control-bar tab.
    /// </summary>
    public class XFControlbarTab : TabPage, IXFControlbarTab
    {
        private int id;

        public XFControlbarTab( int id, string caption ) : base( caption )
        {
            this.id = id;
        }

        public int Id
        {
            get { return id; }
        }
    }

    /// <summary>
    /// A plain main window whose control bar is a tab control.
    /// </summary>
    public class XFMainWindow : Form, IXFMainWindow, IXFControlbars
    {
        private TabControl controlbar = new TabControl();
        private Dictionary<int, KeyValuePair<int, IXFControlbarTabEvents>> observers = new Dictionary<int, KeyValuePair<int, IXFControlbarTabEvents>>();
        private int lastId;

        public XFMainWindow()
        {
            Text = "Main window (stand-in)";
            controlbar.Dock = DockStyle.Fill;
            // Selecting fires only for a tab that is not the active one.
            controlbar.Selecting += ( sender, e ) => Notify( e.TabPage as XFControlbarTab, EXFControlbarTabStateChange.xfcbtscClickedInactive );
            Controls.Add( controlbar );
        }

        public IXFControlbars Controlbars
        {
            get { return this; }
        }

        public IXFControlbarTab AddTab( string caption, Control control )
        {
            XFControlbarTab tab = new XFControlbarTab( ++lastId, caption );
            control.Dock = DockStyle.Fill;
            tab.Controls.Add( control );
            controlbar.TabPages.Add( tab );
            return tab;
        }

        public int AttachTabIdObserver( int tabId, IXFControlbarTabEvents observer )
        {
            int cookie = ++lastId;
            observers.Add( cookie, new KeyValuePair<int, IXFControlbarTabEvents>( tabId, observer ) );
            return cookie;
        }

        public void DetachTabIdObserver( int cookie )
        {
            observers.Remove( cookie );
        }

        private void Notify( XFControlbarTab tab, EXFControlbarTabStateChange state )
        {
            foreach( KeyValuePair<int, IXFControlbarTabEvents> observer in new List<KeyValuePair<int, IXFControlbarTabEvents>>( observers.Values ) )
            {
                if( tab != null && observer.Key == tab.Id )
                    observer.Value.TabStateChanged( tab, state );
            }
        }
    }
}
