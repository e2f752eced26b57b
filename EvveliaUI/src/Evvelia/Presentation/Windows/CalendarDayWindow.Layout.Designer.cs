namespace Evvelia.Presentation.Windows
{
	partial class CalendarDayWindow
	{
		private void InitializeComponentPart5()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarDayWindow));
			this.fullAbstinenceImageLabel.Image = global::BookViewer.Properties.Resources.fish;
			this.fullAbstinenceImageLabel.Location = new System.Drawing.Point(132, 4);
			this.fullAbstinenceImageLabel.Name = "fullAbstinenceImageLabel";
			this.fullAbstinenceImageLabel.Size = new System.Drawing.Size(34, 25);
			this.fullAbstinenceImageLabel.TabIndex = 8;
			this.fullAbstinenceImageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// partialAbstinenceImageLabel
			// 
			this.partialAbstinenceImageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.partialAbstinenceImageLabel.Image = global::BookViewer.Properties.Resources.halffish;
			this.partialAbstinenceImageLabel.Location = new System.Drawing.Point(302, 4);
			this.partialAbstinenceImageLabel.Name = "partialAbstinenceImageLabel";
			this.partialAbstinenceImageLabel.Size = new System.Drawing.Size(27, 25);
			this.partialAbstinenceImageLabel.TabIndex = 9;
			this.partialAbstinenceImageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// holyDayImageLabel
			// 
			this.holyDayImageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.holyDayImageLabel.Image = ((System.Drawing.Image)(resources.GetObject("holyDayImageLabel.Image")));
			this.holyDayImageLabel.Location = new System.Drawing.Point(478, 3);
			this.holyDayImageLabel.Name = "holyDayImageLabel";
			this.holyDayImageLabel.Size = new System.Drawing.Size(25, 26);
			this.holyDayImageLabel.TabIndex = 17;
			this.holyDayImageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelHolyDay
			// 
			this.labelHolyDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelHolyDay.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHolyDay.Location = new System.Drawing.Point(501, 4);
			this.labelHolyDay.Name = "labelHolyDay";
			this.labelHolyDay.Size = new System.Drawing.Size(144, 21);
			this.labelHolyDay.TabIndex = 18;
			this.labelHolyDay.Text = "- Sundays and Holy Days";
			this.labelHolyDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// calendarToolStrip
			// 
			this.calendarToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.buttonPreviousMonth,
            this.buttonPreviousDay,
            this.buttonNextDay,
            this.buttonNextMonth,
            this.toolStripSeparator3,
            this.buttonToggleLegend,
            this.toolStripSeparator4});
			this.calendarToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.calendarToolStrip.Location = new System.Drawing.Point(0, 0);
			this.calendarToolStrip.Name = "calendarToolStrip";
			this.calendarToolStrip.Size = new System.Drawing.Size(794, 23);
			this.calendarToolStrip.TabIndex = 19;
			this.calendarToolStrip.Text = "toolStrip1";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
			// 
			// buttonPreviousMonth
			// 
			this.buttonPreviousMonth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.buttonPreviousMonth.Image = global::BookViewer.Properties.Resources.DataContainer_MoveFirstHS;
			this.buttonPreviousMonth.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonPreviousMonth.Name = "buttonPreviousMonth";
			this.buttonPreviousMonth.Size = new System.Drawing.Size(23, 20);
			this.buttonPreviousMonth.Text = "Previous Month";
			this.buttonPreviousMonth.Click += new System.EventHandler(this.previousMonthToolStripButton_Click);
			// 
			// buttonPreviousDay
			// 
			this.buttonPreviousDay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.buttonPreviousDay.Image = global::BookViewer.Properties.Resources.DataContainer_MovePrevious;
			this.buttonPreviousDay.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonPreviousDay.Name = "buttonPreviousDay";
			this.buttonPreviousDay.Size = new System.Drawing.Size(23, 20);
			this.buttonPreviousDay.Text = "Previous Day";
			this.buttonPreviousDay.Click += new System.EventHandler(this.previousDayToolStripButton_Click);
			// 
			// buttonNextDay
			// 
			this.buttonNextDay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.buttonNextDay.Image = global::BookViewer.Properties.Resources.DataContainer_MoveNext;
			this.buttonNextDay.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonNextDay.Name = "buttonNextDay";
			this.buttonNextDay.Size = new System.Drawing.Size(23, 20);
			this.buttonNextDay.Text = "Next Day";
			this.buttonNextDay.Click += new System.EventHandler(this.nextDayToolStripButton_Click);
			// 
			// buttonNextMonth
			// 
			this.buttonNextMonth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.buttonNextMonth.Image = global::BookViewer.Properties.Resources.DataContainer_MoveLastHS;
			this.buttonNextMonth.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonNextMonth.Name = "buttonNextMonth";
			this.buttonNextMonth.Size = new System.Drawing.Size(23, 20);
			this.buttonNextMonth.Text = "Next Month";
			this.buttonNextMonth.Click += new System.EventHandler(this.nextMonthToolStripButton_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
			// 
			// buttonToggleLegend
			// 
			this.buttonToggleLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.buttonToggleLegend.Image = global::BookViewer.Properties.Resources.AlignObjectsBottomHS;
			this.buttonToggleLegend.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonToggleLegend.Name = "buttonToggleLegend";
			this.buttonToggleLegend.Size = new System.Drawing.Size(23, 20);
			this.buttonToggleLegend.Text = "Toggle Map Legend";
			this.buttonToggleLegend.Click += new System.EventHandler(this.toggleLegendToolStripButton_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelToday,
            this.secularDateToolStripStatusLabel,
            this.toolStripStatusLabel1,
            this.liturgicalDateToolStripStatusLabel,
            this.toolStripStatusLabel2,
            this.holyDayToolStripStatusLabel,
            this.fastingToolStripStatusLabel,
            this.fullAbstinenceToolStripStatusLabel,
            this.partialAbstinenceToolStripStatusLabel});
			this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.statusStrip1.Location = new System.Drawing.Point(0, 551);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(794, 21);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 20;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// labelToday
			// 
			this.labelToday.Image = global::BookViewer.Properties.Resources.Calendar_scheduleHS;
			this.labelToday.Name = "labelToday";
			this.labelToday.Size = new System.Drawing.Size(64, 16);
			this.labelToday.Text = "Today -";
			// 
			// secularDateToolStripStatusLabel
			// 
			this.secularDateToolStripStatusLabel.Name = "secularDateToolStripStatusLabel";
			this.secularDateToolStripStatusLabel.Size = new System.Drawing.Size(128, 15);
			this.secularDateToolStripStatusLabel.Text = "Sunday, 18 March 2012";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(10, 15);
			this.toolStripStatusLabel1.Text = "|";
			// 
			// liturgicalDateToolStripStatusLabel
			// 
			this.liturgicalDateToolStripStatusLabel.Name = "liturgicalDateToolStripStatusLabel";
			this.liturgicalDateToolStripStatusLabel.Size = new System.Drawing.Size(124, 15);
			this.liturgicalDateToolStripStatusLabel.Text = "Fourth Sunday of Lent";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(10, 15);
			this.toolStripStatusLabel2.Text = "|";
			// 
			// holyDayToolStripStatusLabel
			// 
			this.holyDayToolStripStatusLabel.Image = global::BookViewer.Properties.Resources.papalarms;
			this.holyDayToolStripStatusLabel.Name = "holyDayToolStripStatusLabel";
			this.holyDayToolStripStatusLabel.Size = new System.Drawing.Size(26, 16);
			this.holyDayToolStripStatusLabel.Text = "|";
			// 
			// fastingToolStripStatusLabel
			// 
			this.fastingToolStripStatusLabel.Image = global::BookViewer.Properties.Resources.fasting;
			this.fastingToolStripStatusLabel.Name = "fastingToolStripStatusLabel";
			this.fastingToolStripStatusLabel.Size = new System.Drawing.Size(26, 16);
			this.fastingToolStripStatusLabel.Text = "|";
			// 
			// fullAbstinenceToolStripStatusLabel
			// 
			this.fullAbstinenceToolStripStatusLabel.Image = global::BookViewer.Properties.Resources.fish;
			this.fullAbstinenceToolStripStatusLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.fullAbstinenceToolStripStatusLabel.Name = "fullAbstinenceToolStripStatusLabel";
			this.fullAbstinenceToolStripStatusLabel.Size = new System.Drawing.Size(36, 15);
			this.fullAbstinenceToolStripStatusLabel.Text = "|";
			// 
			// partialAbstinenceToolStripStatusLabel
			// 
			this.partialAbstinenceToolStripStatusLabel.Image = global::BookViewer.Properties.Resources.halffish;
			this.partialAbstinenceToolStripStatusLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.partialAbstinenceToolStripStatusLabel.Name = "partialAbstinenceToolStripStatusLabel";
			this.partialAbstinenceToolStripStatusLabel.Size = new System.Drawing.Size(25, 15);
			this.partialAbstinenceToolStripStatusLabel.Text = "|";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 23);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.calendarControl);
			this.splitContainer1.Panel1MinSize = 380;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.panel1);
			this.splitContainer1.Size = new System.Drawing.Size(794, 528);
			this.splitContainer1.SplitterDistance = 474;
			this.splitContainer1.TabIndex = 21;
			// 
			// weekDayColumn568
			// 
			this.weekDayColumn568.HeaderText = "Sunday";
			this.weekDayColumn568.Name = "weekDayColumn568";
			this.weekDayColumn568.ReadOnly = true;
			// 
			// weekDayColumn569
			// 
			this.weekDayColumn569.HeaderText = "Monday";
			this.weekDayColumn569.Name = "weekDayColumn569";
			this.weekDayColumn569.ReadOnly = true;
			// 
			// weekDayColumn570
			// 
			this.weekDayColumn570.HeaderText = "Tuesday";
			this.weekDayColumn570.Name = "weekDayColumn570";
			this.weekDayColumn570.ReadOnly = true;
			// 
			// weekDayColumn571
			// 
			this.weekDayColumn571.HeaderText = "Wednesday";
			this.weekDayColumn571.Name = "weekDayColumn571";
			this.weekDayColumn571.ReadOnly = true;
			// 
			// weekDayColumn572
			// 
			this.weekDayColumn572.HeaderText = "Thursday";
			this.weekDayColumn572.Name = "weekDayColumn572";
			this.weekDayColumn572.ReadOnly = true;
			// 
			// weekDayColumn573
			// 
			this.weekDayColumn573.HeaderText = "Friday";
			this.weekDayColumn573.Name = "weekDayColumn573";
			this.weekDayColumn573.ReadOnly = true;
			// 
			// weekDayColumn574
			// 
			this.weekDayColumn574.HeaderText = "Saturday";
			this.weekDayColumn574.Name = "weekDayColumn574";
			this.weekDayColumn574.ReadOnly = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.holyDayImageLabel);
			this.panel1.Controls.Add(this.labelLegendColor);
			this.panel1.Controls.Add(this.labelFasting);
			this.panel1.Controls.Add(this.labelHolyDay);
			this.panel1.Controls.Add(this.fastingImageLabel);
			this.panel1.Controls.Add(this.labelHalfAbstinence);
			this.panel1.Controls.Add(this.fullAbstinenceImageLabel);
			this.panel1.Controls.Add(this.partialAbstinenceImageLabel);
			this.panel1.Controls.Add(this.labelFullAbstinence);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(794, 50);
			this.panel1.TabIndex = 0;
			// 
			// CalendarDayWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(794, 572);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.calendarToolStrip);
			this.Controls.Add(this.statusStrip1);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "CalendarDayWindow";
			this.Text = "Liturgical Calendar";
			this.Load += new System.EventHandler(this.CalendarDayWindow_Load);
			this.ParentChanged += new System.EventHandler(this.LiturgicalCalendar_ParentChanged);
			((System.ComponentModel.ISupportInitialize)(this.calendarControl)).EndInit();
			this.calendarToolStrip.ResumeLayout(false);
			this.calendarToolStrip.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
