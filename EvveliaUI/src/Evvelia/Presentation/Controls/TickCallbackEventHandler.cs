using System;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// Handles the Tick of a HypertextBox, raised now and then so that the owner can update its
    /// editor buttons (undo, redo, cut, copy, paste).
    /// </summary>
    /// <param name="sender">the HypertextBox</param>
    /// <param name="e">empty</param>
    public delegate void TickCallbackEventHandler(object sender, EventArgs e);
}
