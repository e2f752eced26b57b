/*
 * Sets header text, name, width and read-only flag for a long run of weekday grid columns.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Evvelia.Presentation.Windows
{
    public partial class CalendarDayWindow : DockContent
    {
        #region Designer Code

        /// <summary>
        /// Blocks of seven columns, Sunday to Saturday, alternate between read-only and editable,
        /// and each read-only Sunday is one pixel narrower.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.weekDayColumn346.HeaderText = "Tuesday";
            this.weekDayColumn346.Name = "weekDayColumn346";
            this.weekDayColumn346.ReadOnly = true;
            this.weekDayColumn346.Width = 17;
            // 
            // weekDayColumn347
            // 
            this.weekDayColumn347.HeaderText = "Wednesday";
            this.weekDayColumn347.Name = "weekDayColumn347";
            this.weekDayColumn347.ReadOnly = true;
            this.weekDayColumn347.Width = 17;
            // 
            // weekDayColumn348
            // 
            this.weekDayColumn348.HeaderText = "Thursday";
            this.weekDayColumn348.Name = "weekDayColumn348";
            this.weekDayColumn348.ReadOnly = true;
            this.weekDayColumn348.Width = 17;
            // 
            // weekDayColumn349
            // 
            this.weekDayColumn349.HeaderText = "Friday";
            this.weekDayColumn349.Name = "weekDayColumn349";
            this.weekDayColumn349.ReadOnly = true;
            this.weekDayColumn349.Width = 17;
            // 
            // weekDayColumn350
            // 
            this.weekDayColumn350.HeaderText = "Saturday";
            this.weekDayColumn350.Name = "weekDayColumn350";
            this.weekDayColumn350.ReadOnly = true;
            this.weekDayColumn350.Width = 17;
            // 
            // weekDayColumn337
            // 
            this.weekDayColumn337.HeaderText = "Sunday";
            this.weekDayColumn337.Name = "weekDayColumn337";
            this.weekDayColumn337.Width = 17;
            // 
            // weekDayColumn338
            // 
            this.weekDayColumn338.HeaderText = "Monday";
            this.weekDayColumn338.Name = "weekDayColumn338";
            this.weekDayColumn338.Width = 17;
            // 
            // weekDayColumn339
            // 
            this.weekDayColumn339.HeaderText = "Tuesday";
            this.weekDayColumn339.Name = "weekDayColumn339";
            this.weekDayColumn339.Width = 17;
            // 
            // weekDayColumn340
            // 
            this.weekDayColumn340.HeaderText = "Wednesday";
            this.weekDayColumn340.Name = "weekDayColumn340";
            this.weekDayColumn340.Width = 17;
            // 
            // weekDayColumn341
            // 
            this.weekDayColumn341.HeaderText = "Thursday";
            this.weekDayColumn341.Name = "weekDayColumn341";
            this.weekDayColumn341.Width = 17;
            // 
            // weekDayColumn342
            // 
            this.weekDayColumn342.HeaderText = "Friday";
            this.weekDayColumn342.Name = "weekDayColumn342";
            this.weekDayColumn342.Width = 17;
            // 
            // weekDayColumn343
            // 
            this.weekDayColumn343.HeaderText = "Saturday";
            this.weekDayColumn343.Name = "weekDayColumn343";
            this.weekDayColumn343.Width = 17;
            // 
            // weekDayColumn330
            // 
            this.weekDayColumn330.HeaderText = "Sunday";
            this.weekDayColumn330.Name = "weekDayColumn330";
            this.weekDayColumn330.ReadOnly = true;
            this.weekDayColumn330.Width = 16;
            // 
            // weekDayColumn331
            // 
            this.weekDayColumn331.HeaderText = "Monday";
            this.weekDayColumn331.Name = "weekDayColumn331";
            this.weekDayColumn331.ReadOnly = true;
            this.weekDayColumn331.Width = 17;
            // 
            // weekDayColumn332
            // 
            this.weekDayColumn332.HeaderText = "Tuesday";
            this.weekDayColumn332.Name = "weekDayColumn332";
            this.weekDayColumn332.ReadOnly = true;
            this.weekDayColumn332.Width = 17;
            // 
            // weekDayColumn333
            // 
            this.weekDayColumn333.HeaderText = "Wednesday";
            this.weekDayColumn333.Name = "weekDayColumn333";
            this.weekDayColumn333.ReadOnly = true;
            this.weekDayColumn333.Width = 17;
            // 
            // weekDayColumn334
            // 
            this.weekDayColumn334.HeaderText = "Thursday";
            this.weekDayColumn334.Name = "weekDayColumn334";
            this.weekDayColumn334.ReadOnly = true;
            this.weekDayColumn334.Width = 17;
            // 
            // weekDayColumn335
            // 
            this.weekDayColumn335.HeaderText = "Friday";
            this.weekDayColumn335.Name = "weekDayColumn335";
            this.weekDayColumn335.ReadOnly = true;
            this.weekDayColumn335.Width = 17;
            // 
            // weekDayColumn336
            // 
            this.weekDayColumn336.HeaderText = "Saturday";
            this.weekDayColumn336.Name = "weekDayColumn336";
            this.weekDayColumn336.ReadOnly = true;
            this.weekDayColumn336.Width = 17;
            // 
            // weekDayColumn323
            // 
            this.weekDayColumn323.HeaderText = "Sunday";
            this.weekDayColumn323.Name = "weekDayColumn323";
            this.weekDayColumn323.Width = 17;
            // 
            // weekDayColumn324
            // 
            this.weekDayColumn324.HeaderText = "Monday";
            this.weekDayColumn324.Name = "weekDayColumn324";
            this.weekDayColumn324.Width = 17;
            // 
            // weekDayColumn325
            // 
            this.weekDayColumn325.HeaderText = "Tuesday";
            this.weekDayColumn325.Name = "weekDayColumn325";
            this.weekDayColumn325.Width = 17;
            // 
            // weekDayColumn326
            // 
            this.weekDayColumn326.HeaderText = "Wednesday";
            this.weekDayColumn326.Name = "weekDayColumn326";
            this.weekDayColumn326.Width = 17;
            // 
            // weekDayColumn327
            // 
            this.weekDayColumn327.HeaderText = "Thursday";
            this.weekDayColumn327.Name = "weekDayColumn327";
            this.weekDayColumn327.Width = 17;
            // 
            // weekDayColumn328
            // 
            this.weekDayColumn328.HeaderText = "Friday";
            this.weekDayColumn328.Name = "weekDayColumn328";
            this.weekDayColumn328.Width = 17;
            // 
            // weekDayColumn329
            // 
            this.weekDayColumn329.HeaderText = "Saturday";
            this.weekDayColumn329.Name = "weekDayColumn329";
            this.weekDayColumn329.Width = 17;
            // 
            // weekDayColumn316
            // 
            this.weekDayColumn316.HeaderText = "Sunday";
            this.weekDayColumn316.Name = "weekDayColumn316";
            this.weekDayColumn316.ReadOnly = true;
            this.weekDayColumn316.Width = 16;
            // 
            // weekDayColumn317
            // 
            this.weekDayColumn317.HeaderText = "Monday";
            this.weekDayColumn317.Name = "weekDayColumn317";
            this.weekDayColumn317.ReadOnly = true;
            this.weekDayColumn317.Width = 17;
            // 
            // weekDayColumn318
            // 
            this.weekDayColumn318.HeaderText = "Tuesday";
            this.weekDayColumn318.Name = "weekDayColumn318";
            this.weekDayColumn318.ReadOnly = true;
            this.weekDayColumn318.Width = 17;
            // 
            // weekDayColumn319
            // 
            this.weekDayColumn319.HeaderText = "Wednesday";
            this.weekDayColumn319.Name = "weekDayColumn319";
            this.weekDayColumn319.ReadOnly = true;
            this.weekDayColumn319.Width = 17;
            // 
            // weekDayColumn320
            // 
            this.weekDayColumn320.HeaderText = "Thursday";
            this.weekDayColumn320.Name = "weekDayColumn320";
            this.weekDayColumn320.ReadOnly = true;
            this.weekDayColumn320.Width = 17;
            // 
            // weekDayColumn321
            // 
            this.weekDayColumn321.HeaderText = "Friday";
            this.weekDayColumn321.Name = "weekDayColumn321";
            this.weekDayColumn321.ReadOnly = true;
            this.weekDayColumn321.Width = 17;
            // 
            // weekDayColumn322
            // 
            this.weekDayColumn322.HeaderText = "Saturday";
            this.weekDayColumn322.Name = "weekDayColumn322";
            this.weekDayColumn322.ReadOnly = true;
            this.weekDayColumn322.Width = 17;
            // 
            // weekDayColumn309
            // 
            this.weekDayColumn309.HeaderText = "Sunday";
            this.weekDayColumn309.Name = "weekDayColumn309";
            this.weekDayColumn309.Width = 17;
            // 
            // weekDayColumn310
            // 
            this.weekDayColumn310.HeaderText = "Monday";
            this.weekDayColumn310.Name = "weekDayColumn310";
            this.weekDayColumn310.Width = 17;
            // 
            // weekDayColumn311
            // 
            this.weekDayColumn311.HeaderText = "Tuesday";
            this.weekDayColumn311.Name = "weekDayColumn311";
            this.weekDayColumn311.Width = 17;
            // 
            // weekDayColumn312
            // 
            this.weekDayColumn312.HeaderText = "Wednesday";
            this.weekDayColumn312.Name = "weekDayColumn312";
            this.weekDayColumn312.Width = 17;
            // 
            // weekDayColumn313
            // 
            this.weekDayColumn313.HeaderText = "Thursday";
            this.weekDayColumn313.Name = "weekDayColumn313";
            this.weekDayColumn313.Width = 17;
            // 
            // weekDayColumn314
            // 
            this.weekDayColumn314.HeaderText = "Friday";
            this.weekDayColumn314.Name = "weekDayColumn314";
            this.weekDayColumn314.Width = 17;
            // 
            // weekDayColumn315
            // 
            this.weekDayColumn315.HeaderText = "Saturday";
            this.weekDayColumn315.Name = "weekDayColumn315";
            this.weekDayColumn315.Width = 17;
            // 
            // weekDayColumn302
            // 
            this.weekDayColumn302.HeaderText = "Sunday";
            this.weekDayColumn302.Name = "weekDayColumn302";
            this.weekDayColumn302.ReadOnly = true;
            this.weekDayColumn302.Width = 16;
            // 
            // weekDayColumn303
            // 
            this.weekDayColumn303.HeaderText = "Monday";
            this.weekDayColumn303.Name = "weekDayColumn303";
            this.weekDayColumn303.ReadOnly = true;
            this.weekDayColumn303.Width = 17;
            // 
            // weekDayColumn304
            // 
            this.weekDayColumn304.HeaderText = "Tuesday";
            this.weekDayColumn304.Name = "weekDayColumn304";
            this.weekDayColumn304.ReadOnly = true;
            this.weekDayColumn304.Width = 17;
            // 
            // weekDayColumn305
            // 
            this.weekDayColumn305.HeaderText = "Wednesday";
            this.weekDayColumn305.Name = "weekDayColumn305";
            this.weekDayColumn305.ReadOnly = true;
            this.weekDayColumn305.Width = 17;
            // 
            // weekDayColumn306
            // 
            this.weekDayColumn306.HeaderText = "Thursday";
            this.weekDayColumn306.Name = "weekDayColumn306";
            this.weekDayColumn306.ReadOnly = true;
            this.weekDayColumn306.Width = 17;
            // 
            // weekDayColumn307
            // 
            this.weekDayColumn307.HeaderText = "Friday";
            this.weekDayColumn307.Name = "weekDayColumn307";
            this.weekDayColumn307.ReadOnly = true;
            this.weekDayColumn307.Width = 17;
            // 
            // weekDayColumn308
            // 
            this.weekDayColumn308.HeaderText = "Saturday";
            this.weekDayColumn308.Name = "weekDayColumn308";
            this.weekDayColumn308.ReadOnly = true;
            this.weekDayColumn308.Width = 17;
            // 
            // weekDayColumn295
            // 
            this.weekDayColumn295.HeaderText = "Sunday";
            this.weekDayColumn295.Name = "weekDayColumn295";
            this.weekDayColumn295.Width = 17;
            // 
            // weekDayColumn296
            // 
            this.weekDayColumn296.HeaderText = "Monday";
            this.weekDayColumn296.Name = "weekDayColumn296";
            this.weekDayColumn296.Width = 17;
            // 
            // weekDayColumn297
            // 
            this.weekDayColumn297.HeaderText = "Tuesday";
            this.weekDayColumn297.Name = "weekDayColumn297";
            this.weekDayColumn297.Width = 17;
            // 
            // weekDayColumn298
            // 
            this.weekDayColumn298.HeaderText = "Wednesday";
            this.weekDayColumn298.Name = "weekDayColumn298";
            this.weekDayColumn298.Width = 17;
            // 
            // weekDayColumn299
            // 
            this.weekDayColumn299.HeaderText = "Thursday";
            this.weekDayColumn299.Name = "weekDayColumn299";
            this.weekDayColumn299.Width = 17;
            // 
            // weekDayColumn300
            // 
            this.weekDayColumn300.HeaderText = "Friday";
            this.weekDayColumn300.Name = "weekDayColumn300";
            this.weekDayColumn300.Width = 17;
            // 
            // weekDayColumn301
            // 
            this.weekDayColumn301.HeaderText = "Saturday";
            this.weekDayColumn301.Name = "weekDayColumn301";
            this.weekDayColumn301.Width = 17;
            // 
            // weekDayColumn288
            // 
            this.weekDayColumn288.HeaderText = "Sunday";
            this.weekDayColumn288.Name = "weekDayColumn288";
            this.weekDayColumn288.ReadOnly = true;
            this.weekDayColumn288.Width = 16;
            // 
            // weekDayColumn289
            // 
            this.weekDayColumn289.HeaderText = "Monday";
            this.weekDayColumn289.Name = "weekDayColumn289";
            this.weekDayColumn289.ReadOnly = true;
            this.weekDayColumn289.Width = 17;
            // 
            // weekDayColumn290
            // 
            this.weekDayColumn290.HeaderText = "Tuesday";
            this.weekDayColumn290.Name = "weekDayColumn290";
            this.weekDayColumn290.ReadOnly = true;
            this.weekDayColumn290.Width = 17;
            // 
            // weekDayColumn291
            // 
            this.weekDayColumn291.HeaderText = "Wednesday";
            this.weekDayColumn291.Name = "weekDayColumn291";
            this.weekDayColumn291.ReadOnly = true;
            this.weekDayColumn291.Width = 17;
            // 
            // weekDayColumn292
            // 
            this.weekDayColumn292.HeaderText = "Thursday";
            this.weekDayColumn292.Name = "weekDayColumn292";
            this.weekDayColumn292.ReadOnly = true;
            this.weekDayColumn292.Width = 17;
            // 
            // weekDayColumn293
            // 
            this.weekDayColumn293.HeaderText = "Friday";
            this.weekDayColumn293.Name = "weekDayColumn293";
            this.weekDayColumn293.ReadOnly = true;
            this.weekDayColumn293.Width = 17;
            // 
            // weekDayColumn294
            // 
            this.weekDayColumn294.HeaderText = "Saturday";
            this.weekDayColumn294.Name = "weekDayColumn294";
            this.weekDayColumn294.ReadOnly = true;
            this.weekDayColumn294.Width = 17;
            // 
            // weekDayColumn281
            // 
            this.weekDayColumn281.HeaderText = "Sunday";
            this.weekDayColumn281.Name = "weekDayColumn281";
            this.weekDayColumn281.Width = 17;
            // 
            // weekDayColumn282
            // 
            this.weekDayColumn282.HeaderText = "Monday";
            this.weekDayColumn282.Name = "weekDayColumn282";
            this.weekDayColumn282.Width = 17;
            // 
            // weekDayColumn283
            // 
            this.weekDayColumn283.HeaderText = "Tuesday";
            this.weekDayColumn283.Name = "weekDayColumn283";
            this.weekDayColumn283.Width = 17;
            // 
            // weekDayColumn284
            // 
            this.weekDayColumn284.HeaderText = "Wednesday";
            this.weekDayColumn284.Name = "weekDayColumn284";
            this.weekDayColumn284.Width = 17;
            // 
            // weekDayColumn285
            // 
            this.weekDayColumn285.HeaderText = "Thursday";
            this.weekDayColumn285.Name = "weekDayColumn285";
            this.weekDayColumn285.Width = 17;
            // 
            // weekDayColumn286
            // 
            this.weekDayColumn286.HeaderText = "Friday";
            this.weekDayColumn286.Name = "weekDayColumn286";
            this.weekDayColumn286.Width = 17;
            // 
            // weekDayColumn287
            // 
            this.weekDayColumn287.HeaderText = "Saturday";
            this.weekDayColumn287.Name = "weekDayColumn287";
            this.weekDayColumn287.Width = 17;
            // 
            // weekDayColumn274
            // 
            this.weekDayColumn274.HeaderText = "Sunday";
            this.weekDayColumn274.Name = "weekDayColumn274";
            this.weekDayColumn274.ReadOnly = true;
            this.weekDayColumn274.Width = 16;
            // 
            // weekDayColumn275
            // 
            this.weekDayColumn275.HeaderText = "Monday";
            this.weekDayColumn275.Name = "weekDayColumn275";
            this.weekDayColumn275.ReadOnly = true;
            this.weekDayColumn275.Width = 17;
            // 
            // weekDayColumn276
            // 
            this.weekDayColumn276.HeaderText = "Tuesday";
            this.weekDayColumn276.Name = "weekDayColumn276";
            this.weekDayColumn276.ReadOnly = true;
            this.weekDayColumn276.Width = 17;
            // 
            // weekDayColumn277
            // 
            this.weekDayColumn277.HeaderText = "Wednesday";
            this.weekDayColumn277.Name = "weekDayColumn277";
            this.weekDayColumn277.ReadOnly = true;
            this.weekDayColumn277.Width = 17;
            // 
            // weekDayColumn278
            // 
            this.weekDayColumn278.HeaderText = "Thursday";
            this.weekDayColumn278.Name = "weekDayColumn278";
            this.weekDayColumn278.ReadOnly = true;
            this.weekDayColumn278.Width = 17;
            // 
            // weekDayColumn279
            // 
            this.weekDayColumn279.HeaderText = "Friday";
            this.weekDayColumn279.Name = "weekDayColumn279";
            this.weekDayColumn279.ReadOnly = true;
            this.weekDayColumn279.Width = 17;
            // 
            // weekDayColumn280
            // 
            this.weekDayColumn280.HeaderText = "Saturday";
            this.weekDayColumn280.Name = "weekDayColumn280";
            this.weekDayColumn280.ReadOnly = true;
            this.weekDayColumn280.Width = 17;
            // 
            // weekDayColumn267
            // 
            this.weekDayColumn267.HeaderText = "Sunday";
            this.weekDayColumn267.Name = "weekDayColumn267";
            this.weekDayColumn267.Width = 17;
            // 
            // weekDayColumn268
            // 
            this.weekDayColumn268.HeaderText = "Monday";
            this.weekDayColumn268.Name = "weekDayColumn268";
            this.weekDayColumn268.Width = 17;
            // 
            // weekDayColumn269
            // 
            this.weekDayColumn269.HeaderText = "Tuesday";
            this.weekDayColumn269.Name = "weekDayColumn269";
            this.weekDayColumn269.Width = 17;
            // 
            // weekDayColumn270
            // 
            this.weekDayColumn270.HeaderText = "Wednesday";
            this.weekDayColumn270.Name = "weekDayColumn270";
            this.weekDayColumn270.Width = 17;
            // 
            // weekDayColumn271
            // 
            this.weekDayColumn271.HeaderText = "Thursday";
            this.weekDayColumn271.Name = "weekDayColumn271";
            this.weekDayColumn271.Width = 17;
            // 
            // weekDayColumn272
            // 
            this.weekDayColumn272.HeaderText = "Friday";
            this.weekDayColumn272.Name = "weekDayColumn272";
            this.weekDayColumn272.Width = 17;
            // 
            // weekDayColumn273
            // 
            this.weekDayColumn273.HeaderText = "Saturday";
            this.weekDayColumn273.Name = "weekDayColumn273";
            this.weekDayColumn273.Width = 17;
            // 
            // weekDayColumn260
            // 
            this.weekDayColumn260.HeaderText = "Sunday";
            this.weekDayColumn260.Name = "weekDayColumn260";
            this.weekDayColumn260.ReadOnly = true;
            this.weekDayColumn260.Width = 16;
            // 
            // weekDayColumn261
            // 
            this.weekDayColumn261.HeaderText = "Monday";
            this.weekDayColumn261.Name = "weekDayColumn261";
            this.weekDayColumn261.ReadOnly = true;
            this.weekDayColumn261.Width = 17;
            // 
            // weekDayColumn262
            // 
            this.weekDayColumn262.HeaderText = "Tuesday";
            this.weekDayColumn262.Name = "weekDayColumn262";
            this.weekDayColumn262.ReadOnly = true;
            this.weekDayColumn262.Width = 17;
            // 
            // weekDayColumn263
            // 
            this.weekDayColumn263.HeaderText = "Wednesday";
            this.weekDayColumn263.Name = "weekDayColumn263";
            this.weekDayColumn263.ReadOnly = true;
            this.weekDayColumn263.Width = 17;
            // 
            // weekDayColumn264
            // 
            this.weekDayColumn264.HeaderText = "Thursday";
            this.weekDayColumn264.Name = "weekDayColumn264";
            this.weekDayColumn264.ReadOnly = true;
            this.weekDayColumn264.Width = 17;
            // 
            // weekDayColumn265
            // 
            this.weekDayColumn265.HeaderText = "Friday";
            this.weekDayColumn265.Name = "weekDayColumn265";
            this.weekDayColumn265.ReadOnly = true;
            this.weekDayColumn265.Width = 17;
            // 
            // weekDayColumn266
            // 
            this.weekDayColumn266.HeaderText = "Saturday";
            this.weekDayColumn266.Name = "weekDayColumn266";
            this.weekDayColumn266.ReadOnly = true;
            this.weekDayColumn266.Width = 17;
            // 
            // weekDayColumn253
            // 
            this.weekDayColumn253.HeaderText = "Sunday";
            this.weekDayColumn253.Name = "weekDayColumn253";
            this.weekDayColumn253.Width = 17;
            // 
            // weekDayColumn254
            // 
            this.weekDayColumn254.HeaderText = "Monday";
            this.weekDayColumn254.Name = "weekDayColumn254";
            this.weekDayColumn254.Width = 17;
            // 
            // weekDayColumn255
            // 
            this.weekDayColumn255.HeaderText = "Tuesday";
            this.weekDayColumn255.Name = "weekDayColumn255";
            this.weekDayColumn255.Width = 17;
            // 
            // weekDayColumn256
            // 
            this.weekDayColumn256.HeaderText = "Wednesday";
            this.weekDayColumn256.Name = "weekDayColumn256";
            this.weekDayColumn256.Width = 17;
            // 
            // weekDayColumn257
            // 
            this.weekDayColumn257.HeaderText = "Thursday";
            this.weekDayColumn257.Name = "weekDayColumn257";
            this.weekDayColumn257.Width = 17;
            // 
            // weekDayColumn258
            // 
            this.weekDayColumn258.HeaderText = "Friday";
            this.weekDayColumn258.Name = "weekDayColumn258";
            this.weekDayColumn258.Width = 17;
            // 
            // weekDayColumn259
            // 
            this.weekDayColumn259.HeaderText = "Saturday";
            this.weekDayColumn259.Name = "weekDayColumn259";
            this.weekDayColumn259.Width = 17;
            // 
            // weekDayColumn246
            // 
            this.weekDayColumn246.HeaderText = "Sunday";
            this.weekDayColumn246.Name = "weekDayColumn246";
            this.weekDayColumn246.ReadOnly = true;
            this.weekDayColumn246.Width = 16;
            // 
            // weekDayColumn247
            // 
            this.weekDayColumn247.HeaderText = "Monday";
            this.weekDayColumn247.Name = "weekDayColumn247";
            this.weekDayColumn247.ReadOnly = true;
            this.weekDayColumn247.Width = 17;
            // 
            // weekDayColumn248
            // 
            this.weekDayColumn248.HeaderText = "Tuesday";
            this.weekDayColumn248.Name = "weekDayColumn248";
            this.weekDayColumn248.ReadOnly = true;
            this.weekDayColumn248.Width = 17;
            // 
            // weekDayColumn249
            // 
            this.weekDayColumn249.HeaderText = "Wednesday";
            this.weekDayColumn249.Name = "weekDayColumn249";
            this.weekDayColumn249.ReadOnly = true;
            this.weekDayColumn249.Width = 17;
            // 
            // weekDayColumn250
            // 
            this.weekDayColumn250.HeaderText = "Thursday";
            this.weekDayColumn250.Name = "weekDayColumn250";
            this.weekDayColumn250.ReadOnly = true;
            this.weekDayColumn250.Width = 17;
            // 
            // weekDayColumn251
            // 
            this.weekDayColumn251.HeaderText = "Friday";
            this.weekDayColumn251.Name = "weekDayColumn251";
            this.weekDayColumn251.ReadOnly = true;
            this.weekDayColumn251.Width = 17;
            // 
            // weekDayColumn252
            // 
            this.weekDayColumn252.HeaderText = "Saturday";
            this.weekDayColumn252.Name = "weekDayColumn252";
            this.weekDayColumn252.ReadOnly = true;
            this.weekDayColumn252.Width = 17;
            // 
            // weekDayColumn239
            // 
            this.weekDayColumn239.HeaderText = "Sunday";
            this.weekDayColumn239.Name = "weekDayColumn239";
            this.weekDayColumn239.Width = 17;
            // 
            // weekDayColumn240
            // 
            this.weekDayColumn240.HeaderText = "Monday";
            this.weekDayColumn240.Name = "weekDayColumn240";
            this.weekDayColumn240.Width = 17;
            // 
            // weekDayColumn241
            // 
            this.weekDayColumn241.HeaderText = "Tuesday";
            this.weekDayColumn241.Name = "weekDayColumn241";
            this.weekDayColumn241.Width = 17;
            // 
            // weekDayColumn242
            // 
            this.weekDayColumn242.HeaderText = "Wednesday";
            this.weekDayColumn242.Name = "weekDayColumn242";
            this.weekDayColumn242.Width = 17;
            // 
            // weekDayColumn243
            // 
            this.weekDayColumn243.HeaderText = "Thursday";
            this.weekDayColumn243.Name = "weekDayColumn243";
            this.weekDayColumn243.Width = 17;
            // 
            // weekDayColumn244
            // 
            this.weekDayColumn244.HeaderText = "Friday";
            this.weekDayColumn244.Name = "weekDayColumn244";
            this.weekDayColumn244.Width = 17;
            // 
            // weekDayColumn245
            // 
            this.weekDayColumn245.HeaderText = "Saturday";
            this.weekDayColumn245.Name = "weekDayColumn245";
            this.weekDayColumn245.Width = 17;
            // 
            // weekDayColumn232
            // 
            this.weekDayColumn232.HeaderText = "Sunday";
            this.weekDayColumn232.Name = "weekDayColumn232";
            this.weekDayColumn232.ReadOnly = true;
            this.weekDayColumn232.Width = 16;
            // 
            // weekDayColumn233
            // 
            this.weekDayColumn233.HeaderText = "Monday";
            this.weekDayColumn233.Name = "weekDayColumn233";
            this.weekDayColumn233.ReadOnly = true;
            this.weekDayColumn233.Width = 17;
            // 
            // weekDayColumn234
            // 
            this.weekDayColumn234.HeaderText = "Tuesday";
            this.weekDayColumn234.Name = "weekDayColumn234";
            this.weekDayColumn234.ReadOnly = true;
            this.weekDayColumn234.Width = 17;
            // 
            // weekDayColumn235
            // 
            this.weekDayColumn235.HeaderText = "Wednesday";
            this.weekDayColumn235.Name = "weekDayColumn235";
            this.weekDayColumn235.ReadOnly = true;
            this.weekDayColumn235.Width = 17;
            // 
            // weekDayColumn236
            // 
            this.weekDayColumn236.HeaderText = "Thursday";
            this.weekDayColumn236.Name = "weekDayColumn236";
            this.weekDayColumn236.ReadOnly = true;
            this.weekDayColumn236.Width = 17;
            // 
            // weekDayColumn237
            // 
            this.weekDayColumn237.HeaderText = "Friday";
            this.weekDayColumn237.Name = "weekDayColumn237";
            this.weekDayColumn237.ReadOnly = true;
            this.weekDayColumn237.Width = 17;
            // 
            // weekDayColumn238
            // 
            this.weekDayColumn238.HeaderText = "Saturday";
            this.weekDayColumn238.Name = "weekDayColumn238";
            this.weekDayColumn238.ReadOnly = true;
            this.weekDayColumn238.Width = 17;
            // 
            // weekDayColumn225
            // 
            this.weekDayColumn225.HeaderText = "Sunday";
            this.weekDayColumn225.Name = "weekDayColumn225";
            this.weekDayColumn225.Width = 17;
            // 
            // weekDayColumn226
            // 
            this.weekDayColumn226.HeaderText = "Monday";
            this.weekDayColumn226.Name = "weekDayColumn226";
            this.weekDayColumn226.Width = 17;
            // 
            // weekDayColumn227
            // 
            this.weekDayColumn227.HeaderText = "Tuesday";
            this.weekDayColumn227.Name = "weekDayColumn227";
            this.weekDayColumn227.Width = 17;
            // 
            // weekDayColumn228
            // 
            this.weekDayColumn228.HeaderText = "Wednesday";
            this.weekDayColumn228.Name = "weekDayColumn228";
            this.weekDayColumn228.Width = 17;
            // 
            // weekDayColumn229
            // 
            this.weekDayColumn229.HeaderText = "Thursday";
            this.weekDayColumn229.Name = "weekDayColumn229";
            this.weekDayColumn229.Width = 17;
            // 
            // weekDayColumn230
            // 
            this.weekDayColumn230.HeaderText = "Friday";
            this.weekDayColumn230.Name = "weekDayColumn230";
            this.weekDayColumn230.Width = 17;
            // 
            // weekDayColumn231
            // 
            this.weekDayColumn231.HeaderText = "Saturday";
            this.weekDayColumn231.Name = "weekDayColumn231";
            this.weekDayColumn231.Width = 17;
            // 
            // weekDayColumn218
            // 
            this.weekDayColumn218.HeaderText = "Sunday";
            this.weekDayColumn218.Name = "weekDayColumn218";
            this.weekDayColumn218.ReadOnly = true;
            this.weekDayColumn218.Width = 16;
            // 
            // weekDayColumn219
            // 
            this.weekDayColumn219.HeaderText = "Monday";
            this.weekDayColumn219.Name = "weekDayColumn219";
            this.weekDayColumn219.ReadOnly = true;
            this.weekDayColumn219.Width = 17;
            // 
            // weekDayColumn220
            // 
            this.weekDayColumn220.HeaderText = "Tuesday";
            this.weekDayColumn220.Name = "weekDayColumn220";
            this.weekDayColumn220.ReadOnly = true;
            this.weekDayColumn220.Width = 17;
            // 
            // weekDayColumn221
            // 
            this.weekDayColumn221.HeaderText = "Wednesday";
            this.weekDayColumn221.Name = "weekDayColumn221";
            this.weekDayColumn221.ReadOnly = true;
            this.weekDayColumn221.Width = 17;
            // 
            // weekDayColumn222
            // 
            this.weekDayColumn222.HeaderText = "Thursday";
            this.weekDayColumn222.Name = "weekDayColumn222";
            this.weekDayColumn222.ReadOnly = true;
            this.weekDayColumn222.Width = 17;
            // 
            // weekDayColumn223
            // 
            this.weekDayColumn223.HeaderText = "Friday";
            this.weekDayColumn223.Name = "weekDayColumn223";
            this.weekDayColumn223.ReadOnly = true;
            this.weekDayColumn223.Width = 17;
            // 
            // weekDayColumn224
            // 
            this.weekDayColumn224.HeaderText = "Saturday";
            this.weekDayColumn224.Name = "weekDayColumn224";
            this.weekDayColumn224.ReadOnly = true;
            this.weekDayColumn224.Width = 17;
            // 
            // weekDayColumn211
            // 
            this.weekDayColumn211.HeaderText = "Sunday";
            this.weekDayColumn211.Name = "weekDayColumn211";
            this.weekDayColumn211.Width = 17;
            // 
            // weekDayColumn212
            // 
            this.weekDayColumn212.HeaderText = "Monday";
            this.weekDayColumn212.Name = "weekDayColumn212";
            this.weekDayColumn212.Width = 17;
            // 
            // weekDayColumn213
            // 
            this.weekDayColumn213.HeaderText = "Tuesday";
            this.weekDayColumn213.Name = "weekDayColumn213";
            this.weekDayColumn213.Width = 17;
            // 
            // weekDayColumn214
            // 
            this.weekDayColumn214.HeaderText = "Wednesday";
            this.weekDayColumn214.Name = "weekDayColumn214";
            this.weekDayColumn214.Width = 17;
            // 
            // weekDayColumn215
            // 
            this.weekDayColumn215.HeaderText = "Thursday";
            this.weekDayColumn215.Name = "weekDayColumn215";
            this.weekDayColumn215.Width = 17;
            // 
            // weekDayColumn216
            // 
            this.weekDayColumn216.HeaderText = "Friday";
            this.weekDayColumn216.Name = "weekDayColumn216";
            this.weekDayColumn216.Width = 17;
            // 
            // weekDayColumn217
            // 
            this.weekDayColumn217.HeaderText = "Saturday";
            this.weekDayColumn217.Name = "weekDayColumn217";
            this.weekDayColumn217.Width = 17;
            // 
            // weekDayColumn204
            // 
            this.weekDayColumn204.HeaderText = "Sunday";
            this.weekDayColumn204.Name = "weekDayColumn204";
            this.weekDayColumn204.ReadOnly = true;
            this.weekDayColumn204.Width = 16;
            // 
            // weekDayColumn205
            // 
            this.weekDayColumn205.HeaderText = "Monday";
            this.weekDayColumn205.Name = "weekDayColumn205";
            this.weekDayColumn205.ReadOnly = true;
            this.weekDayColumn205.Width = 17;
            // 
            // weekDayColumn206
            // 
            this.weekDayColumn206.HeaderText = "Tuesday";
            this.weekDayColumn206.Name = "weekDayColumn206";
            this.weekDayColumn206.ReadOnly = true;
            this.weekDayColumn206.Width = 17;
            // 
            // weekDayColumn207
            // 
            this.weekDayColumn207.HeaderText = "Wednesday";
            this.weekDayColumn207.Name = "weekDayColumn207";
            this.weekDayColumn207.ReadOnly = true;
            this.weekDayColumn207.Width = 17;
            // 
            // weekDayColumn208
            // 
            this.weekDayColumn208.HeaderText = "Thursday";
            this.weekDayColumn208.Name = "weekDayColumn208";
            this.weekDayColumn208.ReadOnly = true;
            this.weekDayColumn208.Width = 17;
            // 
            // weekDayColumn209
            // 
            this.weekDayColumn209.HeaderText = "Friday";
            this.weekDayColumn209.Name = "weekDayColumn209";
            this.weekDayColumn209.ReadOnly = true;
            this.weekDayColumn209.Width = 17;
            // 
            // weekDayColumn210
            // 
            this.weekDayColumn210.HeaderText = "Saturday";
            this.weekDayColumn210.Name = "weekDayColumn210";
            this.weekDayColumn210.ReadOnly = true;
            this.weekDayColumn210.Width = 17;
            // 
            // weekDayColumn197
            // 
            this.weekDayColumn197.HeaderText = "Sunday";
            this.weekDayColumn197.Name = "weekDayColumn197";
            this.weekDayColumn197.Width = 17;
            // 
            // weekDayColumn198
            // 
            this.weekDayColumn198.HeaderText = "Monday";
            this.weekDayColumn198.Name = "weekDayColumn198";
            this.weekDayColumn198.Width = 17;
            // 
            // weekDayColumn199
            // 
            this.weekDayColumn199.HeaderText = "Tuesday";
            this.weekDayColumn199.Name = "weekDayColumn199";
            this.weekDayColumn199.Width = 17;
            // 
            // weekDayColumn200
            // 
            this.weekDayColumn200.HeaderText = "Wednesday";
            this.weekDayColumn200.Name = "weekDayColumn200";
            this.weekDayColumn200.Width = 17;
            // 
            // weekDayColumn201
            // 
            this.weekDayColumn201.HeaderText = "Thursday";
            this.weekDayColumn201.Name = "weekDayColumn201";
            this.weekDayColumn201.Width = 17;
            // 
            // weekDayColumn202
            // 
            this.weekDayColumn202.HeaderText = "Friday";
            this.weekDayColumn202.Name = "weekDayColumn202";
            this.weekDayColumn202.Width = 17;
            // 
            // weekDayColumn203
            // 
            this.weekDayColumn203.HeaderText = "Saturday";
            this.weekDayColumn203.Name = "weekDayColumn203";
            this.weekDayColumn203.Width = 17;
            // 
            // weekDayColumn190
            // 
            this.weekDayColumn190.HeaderText = "Sunday";
            this.weekDayColumn190.Name = "weekDayColumn190";
            this.weekDayColumn190.ReadOnly = true;
            this.weekDayColumn190.Width = 16;
            // 
            // weekDayColumn191
            // 
            this.weekDayColumn191.HeaderText = "Monday";
            this.weekDayColumn191.Name = "weekDayColumn191";
            this.weekDayColumn191.ReadOnly = true;
            this.weekDayColumn191.Width = 17;
            // 
            // weekDayColumn192
            // 
            this.weekDayColumn192.HeaderText = "Tuesday";
            this.weekDayColumn192.Name = "weekDayColumn192";
            this.weekDayColumn192.ReadOnly = true;
            this.weekDayColumn192.Width = 17;
            // 
            // weekDayColumn193
            // 
            this.weekDayColumn193.HeaderText = "Wednesday";
            this.weekDayColumn193.Name = "weekDayColumn193";
            this.weekDayColumn193.ReadOnly = true;
            this.weekDayColumn193.Width = 17;
            // 
            // weekDayColumn194
            // 
            this.weekDayColumn194.HeaderText = "Thursday";
            this.weekDayColumn194.Name = "weekDayColumn194";
            this.weekDayColumn194.ReadOnly = true;
            this.weekDayColumn194.Width = 17;
            // 
            // weekDayColumn195
            // 
            this.weekDayColumn195.HeaderText = "Friday";
            this.weekDayColumn195.Name = "weekDayColumn195";
            this.weekDayColumn195.ReadOnly = true;
            this.weekDayColumn195.Width = 17;
            // 
            // weekDayColumn196
            // 
            this.weekDayColumn196.HeaderText = "Saturday";
            this.weekDayColumn196.Name = "weekDayColumn196";
            this.weekDayColumn196.ReadOnly = true;
            this.weekDayColumn196.Width = 17;
            // 
            // weekDayColumn183
            // 
            this.weekDayColumn183.HeaderText = "Sunday";
            this.weekDayColumn183.Name = "weekDayColumn183";
            this.weekDayColumn183.Width = 17;
            // 
            // weekDayColumn184
            // 
            this.weekDayColumn184.HeaderText = "Monday";
            this.weekDayColumn184.Name = "weekDayColumn184";
            this.weekDayColumn184.Width = 17;
            // 
            // weekDayColumn185
            // 
            this.weekDayColumn185.HeaderText = "Tuesday";
            this.weekDayColumn185.Name = "weekDayColumn185";
            this.weekDayColumn185.Width = 17;
            // 
            // weekDayColumn186
            // 
            this.weekDayColumn186.HeaderText = "Wednesday";
            this.weekDayColumn186.Name = "weekDayColumn186";
            this.weekDayColumn186.Width = 17;
            // 
            // weekDayColumn187
            // 
            this.weekDayColumn187.HeaderText = "Thursday";
            this.weekDayColumn187.Name = "weekDayColumn187";
            this.weekDayColumn187.Width = 17;
            // 
            // weekDayColumn188
            // 
            this.weekDayColumn188.HeaderText = "Friday";
            this.weekDayColumn188.Name = "weekDayColumn188";
            this.weekDayColumn188.Width = 17;
            // 
            // weekDayColumn189
            // 
            this.weekDayColumn189.HeaderText = "Saturday";
            this.weekDayColumn189.Name = "weekDayColumn189";
            this.weekDayColumn189.Width = 17;
            // 
            // weekDayColumn176
            // 
            this.weekDayColumn176.HeaderText = "Sunday";
            this.weekDayColumn176.Name = "weekDayColumn176";
            this.weekDayColumn176.ReadOnly = true;
            this.weekDayColumn176.Width = 16;
            // 
            // weekDayColumn177
            // 
            this.weekDayColumn177.HeaderText = "Monday";
            this.weekDayColumn177.Name = "weekDayColumn177";
            this.weekDayColumn177.ReadOnly = true;
            this.weekDayColumn177.Width = 17;
            // 
            // weekDayColumn178
            // 
            this.weekDayColumn178.HeaderText = "Tuesday";
            this.weekDayColumn178.Name = "weekDayColumn178";
            this.weekDayColumn178.ReadOnly = true;
            this.weekDayColumn178.Width = 17;
            // 
            // weekDayColumn179
            // 
            this.weekDayColumn179.HeaderText = "Wednesday";
            this.weekDayColumn179.Name = "weekDayColumn179";
            this.weekDayColumn179.ReadOnly = true;
            this.weekDayColumn179.Width = 17;
            // 
            // weekDayColumn180
            // 
            this.weekDayColumn180.HeaderText = "Thursday";
            this.weekDayColumn180.Name = "weekDayColumn180";
            this.weekDayColumn180.ReadOnly = true;
            this.weekDayColumn180.Width = 17;
            // 
            // weekDayColumn181
            // 
            this.weekDayColumn181.HeaderText = "Friday";
            this.weekDayColumn181.Name = "weekDayColumn181";
            this.weekDayColumn181.ReadOnly = true;
            this.weekDayColumn181.Width = 17;
            // 
            // weekDayColumn182
            // 
            this.weekDayColumn182.HeaderText = "Saturday";
            this.weekDayColumn182.Name = "weekDayColumn182";
            this.weekDayColumn182.ReadOnly = true;
            this.weekDayColumn182.Width = 17;
            // 
            // weekDayColumn169
            // 
            this.weekDayColumn169.HeaderText = "Sunday";
            this.weekDayColumn169.Name = "weekDayColumn169";
            this.weekDayColumn169.Width = 17;
            // 
            // weekDayColumn170
            // 
            this.weekDayColumn170.HeaderText = "Monday";
            this.weekDayColumn170.Name = "weekDayColumn170";
            this.weekDayColumn170.Width = 17;
            // 
            // weekDayColumn171
            // 
            this.weekDayColumn171.HeaderText = "Tuesday";
            this.weekDayColumn171.Name = "weekDayColumn171";
            this.weekDayColumn171.Width = 17;
            // 
            // weekDayColumn172
            // 
            this.weekDayColumn172.HeaderText = "Wednesday";
            this.weekDayColumn172.Name = "weekDayColumn172";
            this.weekDayColumn172.Width = 17;
            // 
            // weekDayColumn173
            // 
            this.weekDayColumn173.HeaderText = "Thursday";
            this.weekDayColumn173.Name = "weekDayColumn173";
            this.weekDayColumn173.Width = 17;
            // 
            // weekDayColumn174
            // 
            this.weekDayColumn174.HeaderText = "Friday";
            this.weekDayColumn174.Name = "weekDayColumn174";
            this.weekDayColumn174.Width = 17;
            // 
            // weekDayColumn175
            // 
            this.weekDayColumn175.HeaderText = "Saturday";
            this.weekDayColumn175.Name = "weekDayColumn175";
            this.weekDayColumn175.Width = 17;
            // 
            // weekDayColumn162
            // 
            this.weekDayColumn162.HeaderText = "Sunday";
            this.weekDayColumn162.Name = "weekDayColumn162";
            this.weekDayColumn162.ReadOnly = true;
            this.weekDayColumn162.Width = 16;
            // 
            // weekDayColumn163
            // 
            this.weekDayColumn163.HeaderText = "Monday";
            this.weekDayColumn163.Name = "weekDayColumn163";
            this.weekDayColumn163.ReadOnly = true;
            this.weekDayColumn163.Width = 17;
            // 
            // weekDayColumn164
            // 
            this.weekDayColumn164.HeaderText = "Tuesday";
            this.weekDayColumn164.Name = "weekDayColumn164";
            this.weekDayColumn164.ReadOnly = true;
            this.weekDayColumn164.Width = 17;
            // 
            // weekDayColumn165
            // 
            this.weekDayColumn165.HeaderText = "Wednesday";
            this.weekDayColumn165.Name = "weekDayColumn165";
            this.weekDayColumn165.ReadOnly = true;
            this.weekDayColumn165.Width = 17;
            // 
            // weekDayColumn166
            // 
            this.weekDayColumn166.HeaderText = "Thursday";
            this.weekDayColumn166.Name = "weekDayColumn166";
            this.weekDayColumn166.ReadOnly = true;
            this.weekDayColumn166.Width = 17;
            // 
            // weekDayColumn167
            // 
            this.weekDayColumn167.HeaderText = "Friday";
            this.weekDayColumn167.Name = "weekDayColumn167";
            this.weekDayColumn167.ReadOnly = true;
            this.weekDayColumn167.Width = 17;
            // 
            // weekDayColumn168
            // 
            this.weekDayColumn168.HeaderText = "Saturday";
            this.weekDayColumn168.Name = "weekDayColumn168";
            this.weekDayColumn168.ReadOnly = true;
            this.weekDayColumn168.Width = 17;
            // 
            // weekDayColumn155
            // 
            this.weekDayColumn155.HeaderText = "Sunday";
            this.weekDayColumn155.Name = "weekDayColumn155";
            this.weekDayColumn155.Width = 17;
        }

        #endregion
    }
}
