namespace Evvelia.Presentation.UI
{
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    /// <summary>
    /// Opens dockable windows of one type in the dock panel of the main window.
    /// </summary>
    /// <typeparam name="T">Type of the window.</typeparam>
    public class PanelManager<T> where T : DockContent, new()
    {
        /// <summary>
        /// Main window, the MDI parent when documents are system MDI children.
        /// </summary>
        private readonly Form mdiParent;

        /// <summary>
        /// Dock panel of the main window.
        /// </summary>
        private readonly DockPanel dockPanel;

        /// <summary>
        /// Initializes a new instance of the PanelManager class.
        /// </summary>
        /// <param name="mdiParent">Main window; null unless documents are system MDI children.</param>
        /// <param name="dockPanel">Dock panel the windows are shown in.</param>
        public PanelManager(Form mdiParent, DockPanel dockPanel)
        {
            this.mdiParent = mdiParent;
            this.dockPanel = dockPanel;
        }

        /// <summary>
        /// Opens a window of type T.
        /// </summary>
        /// <param name="state">Where a new window is docked.</param>
        /// <param name="toFront">true to bring an open window of type T to the front instead of
        /// opening another one; false to always open a new window.</param>
        /// <returns>The window, shown in the dock panel.</returns>
        public T OpenChildWindow(DockState state, bool toFront)
        {
            if (toFront)
            {
                foreach (IDockContent content in this.dockPanel.Contents)
                {
                    T window = content as T;
                    if (window != null && !window.IsDisposed)
                    {
                        window.Show(this.dockPanel);
                        window.Activate();
                        return window;
                    }
                }
            }

            T child = new T();
            if (state == DockState.Document && this.dockPanel.DocumentStyle == DocumentStyle.SystemMdi && this.mdiParent != null)
            {
                child.MdiParent = this.mdiParent;
                child.Show();
            }
            else
            {
                child.Show(this.dockPanel, state);
            }

            return child;
        }
    }
}
