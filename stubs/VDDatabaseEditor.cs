// Stand-in for the maker's VD database editor (torneTec.Common.VDDatabaseEditor), which no registry
// serves: a plain control that shows a label while shown, hides, and disposes itself on Shutdown.
using System.Windows.Forms;

namespace torneTec.Common.VDDatabaseEditor
{
    /// <summary>
    /// Hosts the VD database editor.
    /// </summary>
    public class DatabaseEditorControlHost : Control
    {
        public DatabaseEditorControlHost()
        {
            Label label = new Label();
            label.Text = "VD database editor (stand-in)";
            label.Dock = DockStyle.Fill;
            Controls.Add( label );
            Visible = false;
        }

        public void ShowDatabaseEditor()
        {
            Visible = true;
        }

        public void HideDatabaseEditor()
        {
            Visible = false;
        }

        public void Shutdown()
        {
            Dispose();
        }
    }
}
