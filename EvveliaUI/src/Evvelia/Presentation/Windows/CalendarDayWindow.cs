/*
 * Holds the field set of CalendarDayWindow, a partial class deriving from DockContent, which makes
 * it a pane hosted in a DockPanel. The fields cover a Calendar control, 581 WeekDayColumn
 * controls, legend labels, a toolbar with day and month step buttons and a legend toggle, and a
 * status strip with date and category labels. They also hold layout containers, a DockPanel, a
 * DataAccess object, a DateTimePicker and a ParentWindow reference. No field has an initializer,
 * so each starts as null until code in the class assigns it. Being private, they are state shared
 * by every partial part of CalendarDayWindow and by no other type.
 */
namespace Evvelia.Presentation.Windows
{
    using System.Windows.Forms;
    using Evvelia.Presentation.Controls;
    using Evvelia.Backend.DataAccess;
    using Evvelia.Backend.DataModel;
    using WeifenLuo.WinFormsUI.Docking;
    using Evvelia.Common.Utility;

    public partial class CalendarDayWindow : DockContent
    {
        /// <summary>
        /// The window's fields: the calendar, the weekday columns, the legend labels, the toolbar,
        /// the status strip and the data references. The class derives from DockContent, so it is
        /// shown as a pane hosted by a DockPanel, docked or floating, and not as a standalone form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This is the Calendar type from Evvelia.Presentation.Controls, not the WinForms
        /// MonthCalendar. Code written against MonthCalendar members will not apply to it.
        /// </summary>
        private Evvelia.Presentation.Controls.Calendar calendarControl;
        /// <summary>
        /// The legend pairs an image label with a text label for each category. The fasting, full
        /// abstinence and partial abstinence pairs are declared here, and the holy-day pair is
        /// declared further down as holyDayImageLabel and labelHolyDay. Adding a category means
        /// adding both labels of a pair.
        /// </summary>
        private System.Windows.Forms.Label labelLegendColor;
        /// <summary>
        /// Image half of the fasting legend pair, declared directly before its text label
        /// labelFasting. Nothing in the declarations ties the two together, and the pairing rests
        /// only on the names. Code that hides, shows or moves one of them has to treat the other
        /// the same way, or the legend will show an image without its caption or a caption without
        /// its image.
        /// </summary>
        private System.Windows.Forms.Label fastingImageLabel;
        /// <summary>
        /// Text half of the fasting pair. Text labels follow a "labelX" pattern and image labels
        /// follow "xImageLabel", so the category word changes case between them: "Fasting" here,
        /// "fasting" in fastingImageLabel. A case-sensitive search for either spelling misses the
        /// other half, so search without case when changing a category.
        /// </summary>
        private System.Windows.Forms.Label labelFasting;
        /// <summary>
        /// Text label for full abstinence. Unlike the fasting pair, its image label
        /// fullAbstinenceImageLabel is not adjacent: labelHalfAbstinence sits between them. The
        /// pairs therefore cannot be read off the declaration list two fields at a time.
        /// </summary>
        private System.Windows.Forms.Label labelFullAbstinence;
        /// <summary>
        /// This text label is named "Half" while its image label and status label say "partial". A
        /// search for "partial" alone will not find it, so search for both words when changing that
        /// legend entry.
        /// </summary>
        private System.Windows.Forms.Label labelHalfAbstinence;
        /// <summary>
        /// Image label for full abstinence, the partner of labelFullAbstinence. Here the image
        /// label comes after its text label, the reverse of the fasting pair. Declaration order
        /// says nothing about which half is which; only the ImageLabel suffix does.
        /// </summary>
        private System.Windows.Forms.Label fullAbstinenceImageLabel;
        /// <summary>
        /// Image label for the partial abstinence entry, the partner of labelHalfAbstinence. With
        /// this field, the image labels for fasting, full abstinence and partial abstinence are all
        /// declared. The fourth, holyDayImageLabel, comes only after the first numbered columns, so
        /// a change to every legend image has to reach past the column block.
        /// </summary>
        private System.Windows.Forms.Label partialAbstinenceImageLabel;
        /// <summary>
        /// sundayColumn to saturdayColumn are seven named columns, one per weekday, declared Sunday
        /// first. Declaration order does not set their order on screen. That comes from where each
        /// control is positioned and added to its parent.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn sundayColumn;
        /// <summary>
        /// The named weekday columns are separate fields, not an array or list, so there is no
        /// index to loop over, and code that touches all seven has to name each field. Sunday to
        /// Saturday is also the numeric order of System.DayOfWeek, where Sunday is 0 and Saturday
        /// is 6. mondayColumn therefore lines up with DayOfWeek.Monday, value 1, if a mapping from
        /// that enum is built.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn mondayColumn;
        /// <summary>
        /// tuesdayColumn matches DayOfWeek.Tuesday, value 2, by the Sunday-first order. Any such
        /// mapping is written by hand, because nothing in the type system links a field to an enum
        /// value.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn tuesdayColumn;
        private Evvelia.Presentation.Controls.WeekDayColumn wednesdayColumn;
        /// <summary>
        /// thursdayColumn matches DayOfWeek value 4. Field names are the only handle code has on
        /// these controls, so renaming one means changing every reference to it in all parts of the
        /// partial class.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn thursdayColumn;
        private Evvelia.Presentation.Controls.WeekDayColumn fridayColumn;
        /// <summary>
        /// saturdayColumn closes the named set at DayOfWeek value 6. These seven names do not
        /// contain "weekDayColumn", so a search or filter on that prefix selects only the 574
        /// numbered columns and none of the named ones.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn saturdayColumn;
        /// <summary>
        /// From here, weekDayColumn1 to weekDayColumn574 are declared in blocks of seven, and each
        /// pair of blocks is swapped: 8–14 before 1–7, 22–28 before 15–21, and so on up to 568–574
        /// before 561–567. That makes 82 blocks (574 / 7). With the seven named columns there are
        /// 581 WeekDayColumn fields. These fields have no initializers, so their declaration order
        /// has no effect at run time, and sorting these lines changes nothing.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn8;
        /// <summary>
        /// weekDayColumn9 is the second field of the block 8–14. A numbered column n belongs to the
        /// block that starts at 7 × ((n − 1) / 7) + 1, using integer division. For n = 9 that is 7
        /// × (8 / 7) + 1 = 7 × 1 + 1 = 8. The same formula gives the block of any column from 1 to
        /// 574, whatever its place in this list.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn9;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn10;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn11;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn12;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn13;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn14;
        /// <summary>
        /// weekDayColumn1 has the lowest number yet is declared eighth among the numbered columns,
        /// after 8–14. A plain text search for its name also matches weekDayColumn10 to 19 and
        /// weekDayColumn100 to 199, because "weekDayColumn1" is a prefix of those names. Such a
        /// search needs a word boundary to find this field alone.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn1;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn2;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn3;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn4;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn5;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn6;
        /// <summary>
        /// weekDayColumn7 ends the first block by number. Every block ends on a multiple of seven,
        /// so a column number n with n % 7 == 0 is the last of its block, as with 7, 14, 28 and
        /// 574.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn7;
        /// <summary>
        /// The holy-day legend pair is declared among the column fields, after weekDayColumn1 to 7
        /// and before weekDayColumn22. Like the fasting pair, it lists the image label before the
        /// text label. Its placement has no effect at run time, but a scan of the label fields near
        /// the top of the class will miss it.
        /// </summary>
        private System.Windows.Forms.Label holyDayImageLabel;
        /// <summary>
        /// Text half of the holy-day pair and the last Label field declared. Counting
        /// labelLegendColor and the four pairs, the class has nine System.Windows.Forms.Label
        /// fields.
        /// </summary>
        private System.Windows.Forms.Label labelHolyDay;
        /// <summary>
        /// weekDayColumn22 starts the second swapped pair, blocks 22–28 and then 15–21. Once this
        /// pair is declared, 28 numbered columns, four full blocks of seven, are in place.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn22;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn23;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn24;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn25;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn26;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn27;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn28;
        /// <summary>
        /// weekDayColumn15 opens the block 15–21. By the block formula, 7 × ((15 − 1) / 7) + 1 = 7
        /// × 2 + 1 = 15, so it is the first column of the third block by number, although that
        /// block is declared fourth.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn15;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn16;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn17;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn18;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn19;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn20;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn21;
        /// <summary>
        /// Third pair: 36–42, then 29–35. It brings the numbered columns to 42, six blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn36;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn37;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn38;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn39;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn40;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn41;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn42;
        /// <summary>
        /// weekDayColumn29 starts block five by number: 7 × (28 / 7) + 1 = 29. It is declared after
        /// the whole of block six.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn29;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn30;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn31;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn32;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn33;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn34;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn35;
        /// <summary>
        /// Fourth pair: 50–56, then 43–49, for a running total of 56 columns in eight blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn50;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn51;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn52;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn53;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn54;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn55;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn56;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn43;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn44;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn45;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn46;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn47;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn48;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn49;
        /// <summary>
        /// Fifth pair: 64–70, then 57–63. The running total reaches 70, which is 10 × 7, so ten
        /// blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn64;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn65;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn66;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn67;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn68;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn69;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn70;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn57;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn58;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn59;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn60;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn61;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn62;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn63;
        /// <summary>
        /// Sixth pair: 78–84, then 71–77, taking the count to 84 columns and twelve blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn78;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn79;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn80;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn81;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn82;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn83;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn84;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn71;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn72;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn73;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn74;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn75;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn76;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn77;
        /// <summary>
        /// Seventh pair: 92–98, then 85–91, for 98 columns and fourteen blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn92;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn93;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn94;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn95;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn96;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn97;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn98;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn85;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn86;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn87;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn88;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn89;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn90;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn91;
        /// <summary>
        /// Eighth pair: 106–112, then 99–105. At 112 columns, sixteen blocks are done.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn106;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn107;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn108;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn109;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn110;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn111;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn112;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn99;
        /// <summary>
        /// weekDayColumn100 is the first name with a three-digit number. Sorting names as text puts
        /// weekDayColumn100 before weekDayColumn11, so any reordering or comparison of these fields
        /// should sort on the number, not on the string.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn100;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn101;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn102;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn103;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn104;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn105;
        /// <summary>
        /// Ninth pair: 120–126, then 113–119, for a total of 126 columns and eighteen blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn120;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn121;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn122;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn123;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn124;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn125;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn126;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn113;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn114;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn115;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn116;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn117;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn118;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn119;
        /// <summary>
        /// Tenth pair: 134–140, then 127–133. The running total is 140 columns, twenty blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn134;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn135;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn136;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn137;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn138;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn139;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn140;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn127;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn128;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn129;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn130;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn131;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn132;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn133;
        /// <summary>
        /// Eleventh pair: 148–154, then 141–147, giving 154 columns and twenty-two blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn148;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn149;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn150;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn151;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn152;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn153;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn154;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn141;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn142;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn143;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn144;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn145;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn146;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn147;
        /// <summary>
        /// Twelfth pair: 162–168, then 155–161, for 168 columns and twenty-four blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn162;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn163;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn164;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn165;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn166;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn167;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn168;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn155;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn156;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn157;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn158;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn159;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn160;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn161;
        /// <summary>
        /// Thirteenth pair: 176–182, then 169–175. That makes 182 columns in twenty-six blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn176;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn177;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn178;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn179;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn180;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn181;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn182;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn169;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn170;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn171;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn172;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn173;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn174;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn175;
        /// <summary>
        /// The toolbar and status strip are separate controls. Changes to one do not show up in the
        /// other.
        /// </summary>
        private System.Windows.Forms.ToolStrip calendarToolStrip;
        /// <summary>
        /// A separator belongs to calendarToolStrip only by being placed in that strip's Items
        /// collection. A ToolStripSeparator draws a divider and has no action of its own, so
        /// removing it changes spacing but not behavior.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// The StatusStrip that hosts the ToolStripStatusLabel fields. A status label is displayed
        /// only while it is in a strip's Items collection, so a label that is created but never
        /// added stays invisible.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// A SplitContainer exposes Panel1 and Panel2, and controls placed in it go into one of
        /// those panels' Controls collections, not into the SplitContainer's own. Moving a control
        /// from one side to the other means moving it between those two collections.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Fourteenth pair: 190–196, then 183–189, for 196 columns and twenty-eight blocks. The
        /// toolbar fields around it interrupt the list, but the swapped-block pattern carries on
        /// unchanged across them.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn190;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn191;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn192;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn193;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn194;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn195;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn196;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn183;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn184;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn185;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn186;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn187;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn188;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn189;
        /// <summary>
        /// The four step buttons come in next and previous pairs for day and month. The next
        /// buttons are declared first, which does not affect their order on the strip.
        /// </summary>
        private System.Windows.Forms.ToolStripButton buttonNextDay;
        /// <summary>
        /// Each ToolStripButton reports a press through its Click event. The four step buttons are
        /// distinct fields, so each needs its own handler subscription, or a shared handler has to
        /// tell them apart by the sender.
        /// </summary>
        private System.Windows.Forms.ToolStripButton buttonNextMonth;
        /// <summary>
        /// The previous-day button pairs with buttonNextDay. Together they move the chosen day one
        /// step at a time in either direction.
        /// </summary>
        private System.Windows.Forms.ToolStripButton buttonPreviousDay;
        /// <summary>
        /// The last of the four step buttons. A month spans 28 to 31 days, so a month step is not a
        /// fixed multiple of a day step. Starting from January 31, for example, there is no
        /// February 31 to land on.
        /// </summary>
        private System.Windows.Forms.ToolStripButton buttonPreviousMonth;
        /// <summary>
        /// Fifteenth pair: 204–210, then 197–203. The total reaches 210 columns, thirty blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn204;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn205;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn206;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn207;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn208;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn209;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn210;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn197;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn198;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn199;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn200;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn201;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn202;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn203;
        /// <summary>
        /// The second divider on the toolbar, declared just before buttonToggleLegend. Its place on
        /// the strip follows its index in the Items collection.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// This is the only toolbar member tied to the legend. The legend labels above are the
        /// controls whose visibility matters for it.
        /// </summary>
        private System.Windows.Forms.ToolStripButton buttonToggleLegend;
        /// <summary>
        /// Sixteenth pair: 218–224, then 211–217, for 224 columns and thirty-two blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn218;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn219;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn220;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn221;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn222;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn223;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn224;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn211;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn212;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn213;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn214;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn215;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn216;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn217;
        /// <summary>
        /// Seventeenth pair: 232–238, then 225–231, for 238 columns and thirty-four blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn232;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn233;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn234;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn235;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn236;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn237;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn238;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn225;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn226;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn227;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn228;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn229;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn230;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn231;
        /// <summary>
        /// Eighteenth pair: 246–252, then 239–245, for 252 columns and thirty-six blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn246;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn247;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn248;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn249;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn250;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn251;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn252;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn239;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn240;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn241;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn242;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn243;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn244;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn245;
        /// <summary>
        /// Nineteenth pair: 260–266, then 253–259, for 266 columns and thirty-eight blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn260;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn261;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn262;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn263;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn264;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn265;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn266;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn253;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn254;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn255;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn256;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn257;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn258;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn259;
        /// <summary>
        /// The third separator field is declared among the columns rather than with the toolbar
        /// fields. It is still a ToolStrip item and has no part in any column layout.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Twentieth pair: 274–280, then 267–273, for 280 columns and forty blocks. Half of 574 is
        /// 287, which falls in the next pair: weekDayColumn287 is the last of block 281–287, the
        /// 41st of 82.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn274;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn275;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn276;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn277;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn278;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn279;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn280;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn267;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn268;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn269;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn270;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn271;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn272;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn273;
        /// <summary>
        /// Twenty-first pair: 288–294, then 281–287. At 294 columns, forty-two blocks, more than
        /// half of the numbered columns are declared.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn288;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn289;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn290;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn291;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn292;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn293;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn294;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn281;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn282;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn283;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn284;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn285;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn286;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn287;
        /// <summary>
        /// Twenty-second pair: 302–308, then 295–301, for 308 columns and forty-four blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn302;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn303;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn304;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn305;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn306;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn307;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn308;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn295;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn296;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn297;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn298;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn299;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn300;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn301;
        /// <summary>
        /// Twenty-third pair: 316–322, then 309–315, for 322 columns and forty-six blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn316;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn317;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn318;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn319;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn320;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn321;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn322;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn309;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn310;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn311;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn312;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn313;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn314;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn315;
        /// <summary>
        /// Twenty-fourth pair: 330–336, then 323–329, for 336 columns and forty-eight blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn330;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn331;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn332;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn333;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn334;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn335;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn336;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn323;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn324;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn325;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn326;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn327;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn328;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn329;
        /// <summary>
        /// Twenty-fifth pair: 344–350, then 337–343, for 350 columns and fifty blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn344;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn345;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn346;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn347;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn348;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn349;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn350;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn337;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn338;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn339;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn340;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn341;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn342;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn343;
        /// <summary>
        /// Twenty-sixth pair: 358–364, then 351–357, for 364 columns and fifty-two blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn358;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn359;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn360;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn361;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn362;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn363;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn364;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn351;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn352;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn353;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn354;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn355;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn356;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn357;
        /// <summary>
        /// Twenty-seventh pair: 372–378, then 365–371, for 378 columns and fifty-four blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn372;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn373;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn374;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn375;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn376;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn377;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn378;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn365;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn366;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn367;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn368;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn369;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn370;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn371;
        /// <summary>
        /// Twenty-eighth pair: 386–392, then 379–385, for 392 columns and fifty-six blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn386;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn387;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn388;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn389;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn390;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn391;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn392;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn379;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn380;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn381;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn382;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn383;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn384;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn385;
        /// <summary>
        /// Twenty-ninth pair: 400–406, then 393–399, for 406 columns and fifty-eight blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn400;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn401;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn402;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn403;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn404;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn405;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn406;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn393;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn394;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn395;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn396;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn397;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn398;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn399;
        /// <summary>
        /// The status-strip labels start here. The secular and liturgical date labels describe the
        /// same chosen day, so they need to be updated together, or the two readings will disagree.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel labelToday;
        /// <summary>
        /// The secular date comes first in declaration. On screen, the order follows the status
        /// strip's item collection, not this list.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel secularDateToolStripStatusLabel;
        /// <summary>
        /// The liturgical date label is declared right after the secular one. The Text of a status
        /// label is a display string, so code that needs the chosen date should keep the date value
        /// itself rather than parse it back from either label under the current culture.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel liturgicalDateToolStripStatusLabel;
        /// <summary>
        /// toolStripStatusLabel1 and toolStripStatusLabel2 carry only a number in their names.
        /// Their role comes wholly from the Text, Image and layout values the class assigns to
        /// them, so check those assignments before reusing either label.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Thirtieth pair: 414–420, then 407–413, for 420 columns and sixty blocks. The status
        /// label fields around it do not break the pattern.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn414;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn415;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn416;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn417;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn418;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn419;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn420;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn407;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn408;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn409;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn410;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn411;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn412;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn413;
        /// <summary>
        /// There is one status label per legend category, matching the four legend pairs: fasting,
        /// full abstinence, partial abstinence and holy day. A new category needs a legend pair and
        /// a status label here.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel fastingToolStripStatusLabel;
        /// <summary>
        /// The status counterpart of labelFullAbstinence and fullAbstinenceImageLabel. Its name
        /// spells out full abstinence, matching both legend fields.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel fullAbstinenceToolStripStatusLabel;
        /// <summary>
        /// This status label says "partial" where the legend's text label says "Half". A
        /// case-insensitive search for "abstinence" finds all six abstinence fields: two text
        /// labels, two image labels and two status labels.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel partialAbstinenceToolStripStatusLabel;
        /// <summary>
        /// The holy-day status label closes the set of four, in the same category order the legend
        /// fields use.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel holyDayToolStripStatusLabel;
        /// <summary>
        /// Thirty-first pair: 428–434, then 421–427, for 434 columns and sixty-two blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn428;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn429;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn430;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn431;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn432;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn433;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn434;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn421;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn422;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn423;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn424;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn425;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn426;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn427;
        /// <summary>
        /// Thirty-second pair: 442–448, then 435–441, for 448 columns and sixty-four blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn442;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn443;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn444;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn445;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn446;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn447;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn448;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn435;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn436;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn437;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn438;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn439;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn440;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn441;
        /// <summary>
        /// Thirty-third pair: 456–462, then 449–455, for 462 columns and sixty-six blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn456;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn457;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn458;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn459;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn460;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn461;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn462;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn449;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn450;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn451;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn452;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn453;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn454;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn455;
        /// <summary>
        /// Thirty-fourth pair: 470–476, then 463–469, for 476 columns and sixty-eight blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn470;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn471;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn472;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn473;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn474;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn475;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn476;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn463;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn464;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn465;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn466;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn467;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn468;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn469;
        /// <summary>
        /// Thirty-fifth pair: 484–490, then 477–483, for 490 columns and seventy blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn484;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn485;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn486;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn487;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn488;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn489;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn490;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn477;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn478;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn479;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn480;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn481;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn482;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn483;
        /// <summary>
        /// This panel and splitContainer1 are plain WinForms containers. A control's position
        /// depends on which container's Controls collection holds it, not on where its field is
        /// declared.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Thirty-sixth pair: 498–504, then 491–497, for 504 columns and seventy-two blocks. It is
        /// declared after panel1, though nothing in the declaration places these columns inside
        /// that panel.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn498;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn499;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn500;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn501;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn502;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn503;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn504;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn491;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn492;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn493;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn494;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn495;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn496;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn497;
        /// <summary>
        /// Thirty-seventh pair: 512–518, then 505–511, for 518 columns and seventy-four blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn512;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn513;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn514;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn515;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn516;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn517;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn518;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn505;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn506;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn507;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn508;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn509;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn510;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn511;
        /// <summary>
        /// Thirty-eighth pair: 526–532, then 519–525, for 532 columns and seventy-six blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn526;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn527;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn528;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn529;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn530;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn531;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn532;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn519;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn520;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn521;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn522;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn523;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn524;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn525;
        /// <summary>
        /// Thirty-ninth pair: 540–546, then 533–539, for 546 columns and seventy-eight blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn540;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn541;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn542;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn543;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn544;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn545;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn546;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn533;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn534;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn535;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn536;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn537;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn538;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn539;
        /// <summary>
        /// Fortieth pair: 554–560, then 547–553, for 560 columns and eighty blocks.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn554;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn555;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn556;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn557;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn558;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn559;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn560;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn547;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn548;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn549;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn550;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn551;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn552;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn553;
        /// <summary>
        /// The forty-first and last pair starts here. After 568–574 and 561–567, the count is 41 ×
        /// 14 = 574, which matches the highest column number.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn568;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn569;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn570;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn571;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn572;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn573;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn574;
        /// <summary>
        /// weekDayColumn561 opens the final block by number: 7 × (560 / 7) + 1 = 561. That block
        /// runs to 567.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn561;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn562;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn563;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn564;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn565;
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn566;
        /// <summary>
        /// weekDayColumn567 is the last WeekDayColumn declared, yet its number is not the highest;
        /// 574, declared seven fields earlier, is. Only dockPanel, dal, goToDatePicker and
        /// parentApp follow it.
        /// </summary>
        private Evvelia.Presentation.Controls.WeekDayColumn weekDayColumn567;
        /// <summary>
        /// C# names are case-sensitive, so this dockPanel field is a different member from the
        /// DockPanel property that DockContent provides for the panel hosting this window. Using
        /// one in place of the other compiles but refers to a different object.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        /// <summary>
        /// The declared type is Evvelia.Backend.DataAccess.DataAccess, where the class and its
        /// namespace share the name DataAccess. The namespace is imported by the using directive
        /// above, so in an unqualified reference "DataAccess" refers to the class.
        /// </summary>
        private Evvelia.Backend.DataAccess.DataAccess dal;
        /// <summary>
        /// A DateTimePicker throws ArgumentOutOfRangeException if Value is set outside
        /// MinDate..MaxDate. Any date pushed into it from calendar navigation has to stay within
        /// those bounds.
        /// </summary>
        private System.Windows.Forms.DateTimePicker goToDatePicker;
        /// <summary>
        /// Evvelia.Presentation.UI is not among the using directives, so the bare name ParentWindow
        /// would not resolve through them. That is why the type keeps its full namespace here.
        /// </summary>
        private Evvelia.Presentation.UI.ParentWindow parentApp;
    }
}
