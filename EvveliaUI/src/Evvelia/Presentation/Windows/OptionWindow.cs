/*
 * A dockable options pane that shows the shared AppSettings object in a PropertyGrid and turns
 * each edit into a refresh value on that same object. When it is docked under a ParentWindow it
 * registers for culture refresh callbacks, which switch the thread cultures and retitle the pane.
 * Closing the pane unregisters that callback and saves the settings if something changed and
 * saving on close is enabled. Callers can use SetFocusOnCategory to narrow which categories the
 * grid shows.
 */
using System;
using System.Text;
using System.Windows.Forms;

using System.Globalization;
using System.Threading;
using System.ComponentModel;

using Evvelia.Common.Types;
using Evvelia.Common.Configuration;
using Evvelia.Common.Interfaces.Events;
using Evvelia.Common.Localize;
using Evvelia.Common.Diagnostics;

using Evvelia.Presentation.UI;
using WeifenLuo.WinFormsUI.Docking;


namespace Evvelia.Presentation.Windows
{
    public class OptionWindow : DockContent
    {
        /// <summary>
        /// These are shared singletons, so edits made in the grid change the same settings instance
        /// that the rest of the application reads.
        /// </summary>
        AppSettings appSettings = AppSettings.Instance;
        Log log = Log.Instance;
        ResourceHelper resourceManager = ResourceHelper.Instance;

        private IContainer components;
        PropertyGrid propertyGrid1;
        DockPanel dockPanel;
        /// <summary>
        /// Stays null until ParentChanged finds a ParentWindow as the docking parent, which is why
        /// FormClosing checks it before unregistering.
        /// </summary>
        ParentWindow parentApp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionWindow));
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(303, 311);
            this.propertyGrid1.TabIndex = 3;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OptionsPropertyGrid_PropertyValueChanged);
            // 
            // BookOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 311);
            this.Controls.Add(this.propertyGrid1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BookOption";
            this.TabText = "Options";
            this.Text = "Options";
            this.ParentChanged += new System.EventHandler(this.BookOption_ParentChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BookOption_FormClosing);
            this.ResumeLayout(false);

        }

        public OptionWindow()
        {
            InitializeComponent();

            // Sets the localized title once at construction from the current UI culture, before
            // any parent callback is registered.
            OnCultureRefreshCallback(CultureInfo.CurrentUICulture.Name);

            propertyGrid1.SelectedObject = appSettings;
        }

        public void SetFocusOnCategory(BookOptionCategory option)
        {
            //Bring proper category into view
            appSettings.VisibleCategories = option;
            
            //Collapse the Window Font and Window Size options
            propertyGrid1.ExpandAllGridItems();
            // After every item is expanded, the parent of the selected item is the group whose
            // children are walked, and only the two entries with these literal labels are
            // collapsed again.
            GridItem gi = propertyGrid1.SelectedGridItem;
            gi = gi.Parent;
            if (gi != null)
            {
                foreach (GridItem item in gi.GridItems)
                {
                    if (item.Label == "Window Font" || item.Label == "Window Size")
                    {
                        item.Expanded = false;
                    }
                }
            }

            // Redraws the grid so that the new VisibleCategories value and the expand state show
            // at once.
            propertyGrid1.Refresh();
        }

        private void BookOption_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Saves updated settings for this USER upon closure 
            if (appSettings.SettingsChanged != RefreshWindowType.None && appSettings.SaveOptionsOnClose)
            {
                // Saves only when an edit set a refresh value and the save-on-close option is on.
                appSettings.Save();
                // Resetting to None means a later close with no new edits does not save again.
                appSettings.SettingsChanged = RefreshWindowType.None;
            }

            if (parentApp != null)
            {
                // Unregisters so the parent no longer calls back into a closed window.
                parentApp.RemoveCultureRefreshCallback(OnCultureRefreshCallback);
            }

        }

        private void OptionsPropertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Each change is routed by the label of its category (the localized window title that
            // AppSettings names the category by), and the first match returns, so one edit sets
            // one category's refresh value.
            if (e.ChangedItem.Parent.Label == resourceManager.GetString("VerseWindowTitle"))
            {
                appSettings.SettingsChanged = RefreshWindowType.DocumentViewer;
                // Inside the verse window category, a property whose type is named
                // BookNamingScheme replaces the DocumentViewer value with Library.
                if (e.ChangedItem.PropertyDescriptor.PropertyType.Name == "BookNamingScheme")
                {
                    appSettings.SettingsChanged = RefreshWindowType.Library;
                }
                
                return;
            }

            if (e.ChangedItem.Parent.Label == resourceManager.GetString("CrossReferenceWindowTitle"))
            {
                appSettings.SettingsChanged = RefreshWindowType.CrossReference;
                //We must refresh the documents in the BookDocWindow(s) in order to insure proper cross-reference buttons displayed
                appSettings.SettingsChanged = RefreshWindowType.DocumentViewer;
                return;
            }

            if (e.ChangedItem.Parent.Label == resourceManager.GetString("NoteBookWindowTitle"))
            {
                appSettings.SettingsChanged = RefreshWindowType.Notebook;
                return;
            }

            if (e.ChangedItem.Parent.Label == resourceManager.GetString("BookMarkWindowTitle"))
            {
                appSettings.SettingsChanged = RefreshWindowType.Bookmark;
                //We must refresh the documents in the BookDocWindow(s) in order to insure proper bookmark buttons displayed
                appSettings.SettingsChanged = RefreshWindowType.DocumentViewer;
                return;
            }

            if (e.ChangedItem.Parent.Label == resourceManager.GetString("HistoryWindowTitle"))
            {
                appSettings.SettingsChanged = RefreshWindowType.History;
                return;
            }

            if (e.ChangedItem.Parent.Label == resourceManager.GetString("AtlasWindowTitle"))
            {
                appSettings.SettingsChanged = RefreshWindowType.Map;
                return;
            }

        }

        private void BookOption_ParentChanged(object sender, EventArgs e)
        {
            // The form of the docking handler has a parent form only once it is docked; the cast
            // gives null for any parent that is not a ParentWindow.
            parentApp = this.DockHandler.Form.ParentForm as ParentWindow;
            if (parentApp != null)
            {
                // Docking manager that we created in main application class
                this.dockPanel = parentApp.dockPanel;

                //Subscribe to multilingual refresh
                parentApp.AddCultureRefreshCallback(OnCultureRefreshCallback);
            }
        }

        /// <summary>
        /// Public so that ParentWindow can invoke it through the registered callback whenever the
        /// application language changes.
        /// </summary>
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                // Both the UI culture, which drives resource lookups, and the formatting culture
                // are set on the calling thread.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);

                this.TabText = this.resourceManager.GetString("OptionWindowTitle");
                this.Text = this.TabText;
            }
            catch (Exception ex)
            {
                // An unknown culture name makes the CultureInfo constructor throw; the error is
                // logged and the title keeps its previous text.
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
    }
}
