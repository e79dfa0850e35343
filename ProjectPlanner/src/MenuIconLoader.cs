/*
 * Assigns generated icons to named items of a tool strip and a menu strip, then fills an image
 * list with tab icons. LoadIcons stores both strips in fields and suspends their layout. It then
 * opens an IconProvider on an XML file under the data settings directory. For each command it asks
 * the provider for an image by a string key, passing a lambda that can draw that image from an
 * icon font or an SVG resource. GetToolItem and GetMenuItem turn item names into controls through
 * the strips' Buttons dictionaries, so the fields must be set before any lookup. Any exception
 * inside the loading ends it early, and layout is resumed on both strips afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IS.Gantt;
using IS.VectorIconProvider;
using ProjectPlanner.Properties;
using IS.VectorIconProvider.ImageProcessing;

namespace ProjectPlanner
{
    /// <summary>
    /// Holds the pixel sizes and theme colours used to draw icons. Each LoadIcons call overwrites
    /// the Tools and Menus fields, so the lookup helpers always work on the strips from the most
    /// recent call.
    /// </summary>
    public class MenuIconLoader
    {
        /// <summary>
        /// Edge length passed for menu-item icons. Most small badges are derived from it as
        /// SmallSize / 2 + 4, so 16 gives 8 + 4 = 12, and with integer division 17 also gives 12.
        /// </summary>
        public int SmallSize { get; set; }
        /// <summary>
        /// Edge length for tool-strip icons. Most large badges use LargeSize / 2 + 1, so 32 gives
        /// 17. The undo and redo buttons are drawn at LargeSize + 4, which is 36 for 32.
        /// </summary>
        public int LargeSize { get; set; }
        /// <summary>
        /// Edge length for each of the images added to the tab image list at the end of LoadIcons;
        /// no other image uses it.
        /// </summary>
        public int TabSize { get; set; }
        /// <summary>
        /// Passed unchanged to the IconProvider constructor; nothing else in this class reads it.
        /// </summary>
        public Version Version { get; set; }
        /// <summary>
        /// Default foreground for most icons: an opaque dark grey with a slight blue tint (red and
        /// green 80, blue 100). It is also the replacement for Black in the scheduling colour map
        /// and one of the trailing colours in several combined images.
        /// </summary>
        private Color color = Color.FromArgb(255, 80, 80, 100);
        /// <summary>
        /// Opaque light grey: the outer FromArgb sets alpha to 255 on a colour that is already
        /// opaque, so the value is the same as the inner colour. It is used for tab icons and badge
        /// colours, and at alpha 128 for half-transparent fills.
        /// </summary>
        private Color inverseColor = Color.FromArgb(255, Color.FromArgb(255, 230, 230, 230));
        /// <summary>
        /// Only stores the values; nothing is drawn here. The factory lambdas read these properties
        /// through this when they run, so a size changed before LoadIcons, or before a factory is
        /// invoked, affects the icons drawn.
        /// </summary>
        public MenuIconLoader(int smallSize, int largeSize, int tabSize, Version version)
        {
            // No range check is made; zero or negative sizes reach the icon libraries as given,
            // and derived badge sizes such as SmallSize / 2 + 4 are computed from them the same
            // way.
            this.SmallSize = smallSize;
            this.LargeSize = largeSize;
            this.TabSize = tabSize;
            this.Version = version;
        }

        /// <summary>
        /// Set by LoadIcons and read only by GetToolItem. It is null until the first LoadIcons
        /// call, so GetToolItem throws if it is used before then.
        /// </summary>
        private PppToolStrip Tools;
        /// <summary>
        /// Set by LoadIcons and read only by GetMenuItem, with the same null rule as Tools.
        /// </summary>
        private PppMenuStrip Menus;
        /// <summary>
        /// Sets the image of every listed command on both strips, then appends the tab images to
        /// imlTabIcons. A null tools or menus throws to the caller before the try. A null
        /// imlTabIcons throws only when the tab images are added, which is caught after all strip
        /// icons are already set.
        /// </summary>
        public void LoadIcons(PppToolStrip tools, PppMenuStrip menus, ImageList imlTabIcons)
        {
            // Both fields must be assigned before the first GetToolItem or GetMenuItem call below,
            // because those helpers read the fields rather than taking the strips as arguments.
            Tools = tools;
            Menus = menus;
            // Suspending layout defers the strips' layout passes while dozens of Image properties
            // change, so each strip lays out once at ResumeLayout. These calls sit outside the
            // try, so a null strip throws here before any icon is requested.
            tools.SuspendLayout();
            menus.SuspendLayout();
            // Built by plain concatenation with a backslash; a DataSettingsDir ending in a
            // separator would give a doubled one.
            string fileName = Program.DataSettingsDir + @"\GuiImages.xml";
            bool loadError = false;
            try
            {
                // The provider is disposed at the end of this using block, so every image must be
                // requested inside it. Each GetOrCreateImage call gets a string key and a factory
                // lambda. Drawing code in a lambda runs only if the provider invokes it.
                using (var iconProvider = new IconProvider(fileName, Version, loadError))
                {
                    // Tool-strip variant: the glyph is rendered in black at LargeSize and passed
                    // with a coloured button bitmap from Resources to StencilCutOut. Every name
                    // looked up here must exist in the strip's Buttons dictionary. A missing one
                    // yields null, the Image assignment throws NullReferenceException, the catch
                    // ends loading, and every item after that point keeps its previous image, so
                    // the order of these statements matters.
                    GetToolItem("mnuNew").Image = iconProvider.GetOrCreateImage("mnuNewLarge", () => BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_icon, LargeSize, Color.Black),Resources.button_lightgray_soft)); 
                    // Menu variant of the same command: an outline glyph at SmallSize in the theme
                    // colour with no button bitmap. It uses its own key ending in Small, so the
                    // large and small images of a command are requested under different keys.
                    GetMenuItem("mnuNew").Image = iconProvider.GetOrCreateImage("mnuNewSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_o_icon, SmallSize, color)); 
                    // Same pairing as New: the tool image uses the filled glyph stencilled onto
                    // the yellow button, and the menu image uses the outline glyph in the theme
                    // colour.
                    GetToolItem("mnuOpen").Image = iconProvider.GetOrCreateImage("mnuOpenLarge", () => BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.folder_open_icon, LargeSize, Color.Black),Resources.button_yellow_soft)); 
                    GetMenuItem("mnuOpen").Image = iconProvider.GetOrCreateImage("mnuOpenSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.folder_open_o_icon, SmallSize, color)); 
                    // The save glyph is drawn with Color.Empty before stencilling onto the blue
                    // button, unlike the other stencilled icons, which pass Color.Black.
                    GetToolItem("mnuSave").Image = iconProvider.GetOrCreateImage("mnuSaveLarge", () => BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.save_icon, LargeSize, Color.Empty),Resources.button_blue_soft));
                    // Combines a save icon from an SVG resource at SmallSize with a plus badge at
                    // SmallSize / 2 + 4, so with SmallSize 16 the badge is 12 pixels. The badge
                    // call passes four colours, and ContentAlignment.BottomRight is the placement
                    // argument of CombineImage.
                    GetMenuItem("mnuSaveAs").Image = iconProvider.GetOrCreateImage("mnuSaveAsSmall", () =>
                        ImageProcessing.CombineImage(SvgConvert.GetIcon(Resources.save1, SmallSize, color),
                                                    SvgConvert.GetIcon(Resources.plus_circle, SmallSize / 2 + 4, Color.Black, MetroColors.Blue, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // The plain save menu icon comes from the FontAwesome set, while Save As above
                    // builds its base from the Resources.save1 SVG.
                    GetMenuItem("mnuSave").Image = iconProvider.GetOrCreateImage("mnuSaveSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.save_icon, SmallSize, color));
                    // Same combined pattern with both layers from FontAwesome: an orange file
                    // glyph as the base and a code glyph in the theme colour at SmallSize / 2 + 4.
                    GetMenuItem("mnuNewInstance").Image = iconProvider.GetOrCreateImage("mnuNewInstanceSmall", () =>
                        ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_o_icon, SmallSize, MetroColors.Orange),
                                                     FontAwesome.GetIcon(FontAwesome.AwesomeIcons.code_icon, SmallSize / 2 + 4, color), ContentAlignment.BottomRight));
                    // Drawn in MetroColors.Red instead of the theme colour; the Cancel menu icon
                    // further down uses the same colour.
                    GetMenuItem("mnuExit").Image = iconProvider.GetOrCreateImage("mnuExitSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.sign_out_icon, SmallSize, MetroColors.Red));
                    // The print glyph is drawn with two colours and passed to ColorizeInner
                    // together with the theme colour and inverseColor at alpha 128. The search
                    // overlay is LargeSize / 2 + 2, so 18 for 32. This CombineImage overload takes
                    // an offset (Point.Empty) and two further colours after the alignment.
                    GetToolItem("mnuPrintPreview").Image = iconProvider.GetOrCreateImage("mnuPrintPreviewLarge", () => ImageProcessing.CombineImage(ImageProcessing.ColorizeInner(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.print_icon,  LargeSize, Color.Black,color), color, Color.FromArgb(128, inverseColor)),
                                                                                                                                            FontAwesome.GetIcon(FontAwesome.AwesomeIcons.search_icon,LargeSize / 2 + 2, MetroColors.Blue), ContentAlignment.TopLeft, Point.Empty, MetroColors.Blue, Color.White));
                    // The overlay uses LargeSize / 2 + 4 rather than the + 1 of most large badges,
                    // so it is 20 for LargeSize 32.
                    GetToolItem("mnuPrintPageSetup").Image = iconProvider.GetOrCreateImage("mnuPrintPageSetupLarge", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_o_icon, LargeSize, MetroColors.Blue),
                                                                                                                                                            FontAwesome.GetIcon(FontAwesome.AwesomeIcons.code_icon, LargeSize / 2 + 4, color), ContentAlignment.BottomRight));
                    // Import and export reuse the arrow badge. Import passes MetroColors.Green and
                    // TopLeft, and export passes MetroColors.Blue and BottomRight. Apart from
                    // those arguments, the base colour and the keys, the four XML icons are built
                    // the same way.
                    GetToolItem("mnuImportFromXML").Image = iconProvider.GetOrCreateImage("mnuImportFromXMLLarge", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_code_o_icon, LargeSize, MetroColors.Orange),
                                                                                                                                                            SvgConvert.GetIcon(Resources.arrow_circle_right, LargeSize / 2 + 1, Color.Black, MetroColors.Green,Color.White, inverseColor), ContentAlignment.TopLeft));
                    // Menu import keeps the theme colour for the file glyph, while the large
                    // import icon above uses MetroColors.Orange.
                    GetMenuItem("mnuImportFromXML").Image = iconProvider.GetOrCreateImage("mnuImportFromXMLSmall", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_code_o_icon, SmallSize, color),
                                                                                                                                                        SvgConvert.GetIcon(Resources.arrow_circle_right, SmallSize / 2 + 4, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.TopLeft));
                    // Large export: an orange code-file glyph with the blue arrow badge at
                    // LargeSize / 2 + 1.
                    GetToolItem("mnuExportAsXML").Image = iconProvider.GetOrCreateImage("mnuExportAsXMLLarge", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_code_o_icon, LargeSize, MetroColors.Orange),
                                                                                                                                                            SvgConvert.GetIcon(Resources.arrow_circle_right, LargeSize / 2 + 1, Color.Black, MetroColors.Blue, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // Menu export keeps MetroColors.Orange for the base, unlike menu import.
                    GetMenuItem("mnuExportAsXML").Image = iconProvider.GetOrCreateImage("mnuExportAsXMLSmall", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_code_o_icon, SmallSize, MetroColors.Orange),
                                                                                                                                                        SvgConvert.GetIcon(Resources.arrow_circle_right, SmallSize / 2 + 4, Color.Black, MetroColors.Blue, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // Exporting as an image uses the photo-file glyph in the theme colour with the
                    // same blue arrow badge; the large and small variants differ only in size and
                    // key.
                    GetToolItem("mnuExportAsImage").Image = iconProvider.GetOrCreateImage("mnuExportAsImageLarge", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_photo_o_icon, LargeSize, color),
                                                                                                                                                        SvgConvert.GetIcon(Resources.arrow_circle_right, LargeSize / 2+1, Color.Black, MetroColors.Blue, Color.White, inverseColor), ContentAlignment.BottomRight));
                    GetMenuItem("mnuExportAsImage").Image = iconProvider.GetOrCreateImage("mnuExportAsImageSmall", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.file_photo_o_icon, SmallSize, color),
                                                                                                                                                        SvgConvert.GetIcon(Resources.arrow_circle_right, SmallSize / 2 +4, Color.Black, MetroColors.Blue, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // Connect and disconnect stencil the same cloud at LargeSize and differ in the
                    // button bitmap (aqua or orange) and the overlay glyph (share or times). The
                    // overlay is drawn at SmallSize rather than a fraction of LargeSize.
                    GetToolItem("mnuPppServerConnect").Image = iconProvider.GetOrCreateImage("mnuPppServerConnectLarge", () => ImageProcessing.CombineImage(BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.cloud_icon, LargeSize, Color.Black), Resources.button_aqua_soft),
                                                                                                                                                                FontAwesome.GetIcon(FontAwesome.AwesomeIcons.share_square_icon, SmallSize, color), ContentAlignment.BottomRight));
                    GetToolItem("mnuPppServerDisconnect").Image = iconProvider.GetOrCreateImage("mnuPppServerDisconnectLarge", () => ImageProcessing.CombineImage(BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.cloud_icon, LargeSize, Color.Black), Resources.button_orange_soft),
                                                                                                                                                                FontAwesome.GetIcon(FontAwesome.AwesomeIcons.times_icon, SmallSize, color), ContentAlignment.BottomRight));
                    // Drop Project combines the stencilled cloud on the dark-grey button with a
                    // red times_circle badge at LargeSize / 2 + 1.
                    GetToolItem("mnuPppServerDropProject").Image = iconProvider.GetOrCreateImage("mnuPppServerDropProjectLarge", () => ImageProcessing.CombineImage(BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.cloud_icon, LargeSize, Color.Black), Resources.button_darkgray_soft),
                                                                                                                                                                SvgConvert.GetIcon(Resources.times_circle, LargeSize / 2 + 1, Color.Black, MetroColors.Red, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // The menu variant keeps the stencil step, drawing the cloud at SmallSize on
                    // the same dark-grey button bitmap, with the badge at SmallSize / 2 + 4.
                    GetMenuItem("mnuPppServerDropProject").Image = iconProvider.GetOrCreateImage("mnuPppServerDropProjectSmall", () => ImageProcessing.CombineImage(BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.cloud_icon, SmallSize, Color.Black), Resources.button_darkgray_soft),
                                                                                                                                                                SvgConvert.GetIcon(Resources.times_circle, SmallSize / 2 + 4, Color.Black, MetroColors.Red, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // The database overlay is drawn at full LargeSize, the same size as the
                    // stencilled cloud beneath it; the key carries a trailing 1.
                    GetToolItem("mnuPppServerAdmin").Image = iconProvider.GetOrCreateImage("mnuPppServerAdminLarge1", () => ImageProcessing.CombineImage(BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.cloud_icon, LargeSize, Color.Black), Resources.button_blue_soft),
                                                                                                                                                                FontAwesome.GetIcon(FontAwesome.AwesomeIcons.database_icon,LargeSize, color), ContentAlignment.BottomRight));
                    // The small admin icon stencils onto Resources.blue_button rather than one of
                    // the _soft bitmaps used by the tool-strip items, and its overlay is also at
                    // full SmallSize.
                    GetMenuItem("mnuPppServerAdmin").Image = iconProvider.GetOrCreateImage("mnuPppServerAdminSmall1", () => ImageProcessing.CombineImage(BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.cloud_icon, SmallSize, Color.Black), Resources.blue_button),
                                                                                                                                                                FontAwesome.GetIcon(FontAwesome.AwesomeIcons.database_icon, SmallSize, color), ContentAlignment.BottomRight));

                    // OffsetImage receives the pencil icon and Point(0, 1), a shift of one pixel
                    // along y. The same pencil and offset return in the Add Task icons.
                    GetMenuItem("mnuTaskView").Image = iconProvider.GetOrCreateImage("mnuTaskViewSmall", () => ImageProcessing.OffsetImage(OpenIconic.GetIcon(OpenIconic.OpenIconicIcons.pencil_icon, SmallSize, color), new Point(0, 1)));
                    // Built from the Resources.group SVG resource in the theme colour; there is no
                    // tool-strip variant for this command.
                    GetMenuItem("mnuResourceView").Image = iconProvider.GetOrCreateImage("mnuResourceViewSmall", () => SvgConvert.GetIcon(Resources.group, SmallSize, color));
                    // This overload adds a SizeF scale argument. (1, 1) is passed for the large
                    // zoom icons, while their small variants use the overload without it.
                    GetToolItem("mnuZoomIn").Image = iconProvider.GetOrCreateImage("mnuZoomInLarge", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.search_plus_icon, LargeSize, color, new SizeF(1f, 1f)));
                    GetMenuItem("mnuZoomIn").Image = iconProvider.GetOrCreateImage("mnuZoomInSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.search_plus_icon, SmallSize, color));
                    GetToolItem("mnuZoomOut").Image = iconProvider.GetOrCreateImage("mnuZoomOutLarge", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.search_minus_icon, LargeSize, color, new SizeF(1f, 1f)));
                    GetMenuItem("mnuZoomOut").Image = iconProvider.GetOrCreateImage("mnuZoomOutSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.search_minus_icon, SmallSize, color));
                    // Zoom to Fit and Center Now take single glyphs from the Brankic1979 set in
                    // the theme colour at both sizes.
                    GetToolItem("mnuZoomToFit").Image = iconProvider.GetOrCreateImage("mnuZoomToFitLarge", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.target_icon, LargeSize, color));
                    GetMenuItem("mnuZoomToFit").Image = iconProvider.GetOrCreateImage("mnuZoomToFitSmall", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.target_icon, SmallSize, color));
                    GetToolItem("mnuCenterNow").Image = iconProvider.GetOrCreateImage("mnuCenterNowLarge", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.refresh_icon, LargeSize, color));
                    GetMenuItem("mnuCenterNow").Image = iconProvider.GetOrCreateImage("mnuCenterNowSmall", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.refresh_icon, SmallSize, color));
                    // The split-view icons pass a scale of 1.2 in both directions. The horizontal
                    // and vertical tool variants are stencilled onto the blue button, while the
                    // None variant further down is drawn in MetroColors.Orange without a button.
                    GetToolItem("mnuViewSplitHorizontal").Image = iconProvider.GetOrCreateImage("mnuViewSplitHorizontalLarge", () => BitmapButtonExtensions.StencilCutOut(ModernUi.GetIcon(ModernUi.ModernUiIcons.splittal_00, LargeSize, Color.Black, new SizeF(1.2f, 1.2f)),Resources.button_blue_soft));
                    GetMenuItem("mnuViewSplitHorizontal").Image = iconProvider.GetOrCreateImage("mnuViewSplitHorizontalSmall", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.splittal_00, SmallSize, color, new SizeF(1.2f, 1.2f)));
                    GetToolItem("mnuViewSplitVertical").Image = iconProvider.GetOrCreateImage("mnuViewSplitVerticalLarge", () => BitmapButtonExtensions.StencilCutOut(ModernUi.GetIcon(ModernUi.ModernUiIcons.splittal_02, LargeSize, Color.Black, new SizeF(1.2f, 1.2f)),Resources.button_blue_soft));
                    GetMenuItem("mnuViewSplitVertical").Image = iconProvider.GetOrCreateImage("mnuViewSplitVerticalSmall", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.splittal_02, SmallSize, color, new SizeF(1.2f, 1.2f)));
                    // Split None uses MetroColors.Orange at both sizes.
                    GetToolItem("mnuViewSplitNone").Image = iconProvider.GetOrCreateImage("mnuViewSplitNoneLarge", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.splittal_01, LargeSize, MetroColors.Orange, new SizeF(1.2f, 1.2f)));
                    GetMenuItem("mnuViewSplitNone").Image = iconProvider.GetOrCreateImage("mnuViewSplitNoneSmall", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.splittal_01, SmallSize, MetroColors.Orange, new SizeF(1.2f, 1.2f)));
                    // The tool variants of expand and collapse scale to 0.85, while the small
                    // variants use the overload with no scale.
                    GetToolItem("mnuExpandGroups").Image = iconProvider.GetOrCreateImage("mnuExpandGroupsLarge", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.expand1, LargeSize, color, new SizeF(0.85f, 0.85f)));
                    GetMenuItem("mnuExpandGroups").Image = iconProvider.GetOrCreateImage("mnuExpandGroupsSmall", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.expand1, SmallSize, color));
                    GetToolItem("mnuCollapseGroups").Image = iconProvider.GetOrCreateImage("mnuCollapseGroupsLarge", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.collapse1, LargeSize, color, new SizeF(0.85f, 0.85f)));
                    GetMenuItem("mnuCollapseGroups").Image = iconProvider.GetOrCreateImage("mnuCollapseGroupsSmall", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.collapse1, SmallSize, color));
                    // Only a tool-strip image is set for mnuFlags: the flag glyph stencilled onto
                    // the red button.
                    GetToolItem("mnuFlags").Image = iconProvider.GetOrCreateImage("mnuFlagsLarge", () => BitmapButtonExtensions.StencilCutOut(Ionicons.GetIcon(Ionicons.IoniconsIcons.ios7_flag_icon, LargeSize, Color.Black), Resources.button_red_soft) );
                    // Add and remove flag badges use + 1 at both sizes. For SmallSize 16 the small
                    // badge is 8 + 1 = 9 pixels, not the 12 of most menu badges.
                    GetToolItem("mnuAddFlags").Image = iconProvider.GetOrCreateImage("mnuAddFlagsLarge", () => ImageProcessing.CombineImage(Ionicons.GetIcon(Ionicons.IoniconsIcons.ios7_flag_icon, LargeSize, color ),
                                                                                                                                                 SvgConvert.GetIcon(Resources.plus_circle, LargeSize / 2 + 1, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    GetMenuItem("mnuAddFlags").Image = iconProvider.GetOrCreateImage("mnuAddFlagsSmall", () => ImageProcessing.CombineImage(Ionicons.GetIcon(Ionicons.IoniconsIcons.ios7_flag_icon, SmallSize, color ),
                                                                                                                                                SvgConvert.GetIcon(Resources.plus_circle, SmallSize / 2 + 1, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // Remove mirrors Add with the minus_circle resource and MetroColors.Red for
                    // the badge.
                    GetToolItem("mnuRemoveFlags").Image = iconProvider.GetOrCreateImage("mnuRemoveFlagsLarge", () => ImageProcessing.CombineImage(Ionicons.GetIcon(Ionicons.IoniconsIcons.ios7_flag_icon, LargeSize, color),
                                                                                                                                                 SvgConvert.GetIcon(Resources.minus_circle, LargeSize / 2 + 1, Color.Black, MetroColors.Red, Color.White, inverseColor), ContentAlignment.BottomRight));
                    GetMenuItem("mnuRemoveFlags").Image = iconProvider.GetOrCreateImage("mnuRemoveFlagsSmall", () => ImageProcessing.CombineImage(Ionicons.GetIcon(Ionicons.IoniconsIcons.ios7_flag_icon, SmallSize, color),
                                                                                                                                                SvgConvert.GetIcon(Resources.minus_circle, SmallSize / 2 + 1, Color.Black, MetroColors.Red, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // The four flag entries bypass the provider. Each comes from BuiltIn.Icons by
                    // a BuiltInIcons value and is converted with ToBitmap, so no key or factory is
                    // involved and NotFoundCount is not affected by them.
                    GetMenuItem("mnuAddFlag1").Image = BuiltIn.Icons[BuiltInIcons.Flag1].ToBitmap();
                    GetMenuItem("mnuAddFlag2").Image = BuiltIn.Icons[BuiltInIcons.Flag2].ToBitmap();
                    GetMenuItem("mnuAddFlag3").Image = BuiltIn.Icons[BuiltInIcons.Flag3].ToBitmap();
                    GetMenuItem("mnuAddFlag4").Image = BuiltIn.Icons[BuiltInIcons.Flag4].ToBitmap();
                    // The as cast yields null when the item is missing or is not a
                    // ToolStripDropDownButton, so unlike the other lookups this one never throws
                    // on a missing name.
                    var mnuAddFlags = GetToolItem("mnuAddFlags") as ToolStripDropDownButton;
                    // Requires exactly four drop-down items, so indexes 0 to 3 exist and match
                    // Flag1 to Flag4. With any other count the drop-down entries keep their images
                    // and loading goes on.
                    if (mnuAddFlags != null && mnuAddFlags.DropDownItems != null && mnuAddFlags.DropDownItems.Count == 4)
                    {
                        mnuAddFlags.DropDownItems[0].Image = BuiltIn.Icons[BuiltInIcons.Flag1].ToBitmap();
                        mnuAddFlags.DropDownItems[1].Image = BuiltIn.Icons[BuiltInIcons.Flag2].ToBitmap();
                        mnuAddFlags.DropDownItems[2].Image = BuiltIn.Icons[BuiltInIcons.Flag3].ToBitmap();
                        mnuAddFlags.DropDownItems[3].Image = BuiltIn.Icons[BuiltInIcons.Flag4].ToBitmap();
                    }
                    // ColorizeInner receives the night glyph at 0.75 scale with the theme colour
                    // and inverseColor at alpha 128, the same colour pair as in the print preview
                    // image.
                    GetToolItem("mnuPathDimming").Image = iconProvider.GetOrCreateImage("mnuPathDimmingLarge", () => ImageProcessing.ColorizeInner(ModernUi.GetIcon(ModernUi.ModernUiIcons.night, LargeSize, color, new SizeF(0.75f, 0.75f)), color, Color.FromArgb(128, inverseColor)));
                    // The small variant skips ColorizeInner and passes an explicit scale of (1,
                    // 1).
                    GetMenuItem("mnuPathDimming").Image = iconProvider.GetOrCreateImage("mnuPathDimmingSmall", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.night, SmallSize, color,new SizeF(1f,1f)));

                    // Cut, copy and delete use plain FontAwesome glyphs in the theme colour at
                    // both sizes, with no button or badge.
                    GetToolItem("mnuCut").Image = iconProvider.GetOrCreateImage("mnuCutLarge", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.cut_icon,LargeSize, color));
                    GetMenuItem("mnuCut").Image = iconProvider.GetOrCreateImage("mnuCutSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.cut_icon, SmallSize, color));
                    GetToolItem("mnuCopy").Image = iconProvider.GetOrCreateImage("mnuCopyLarge", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.copy_icon, LargeSize, color));
                    GetMenuItem("mnuCopy").Image = iconProvider.GetOrCreateImage("mnuCopySmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.copy_icon, SmallSize, color));
                    // Paste is the only command of this group whose tool image is stencilled, here
                    // onto the orange button.
                    GetToolItem("mnuPaste").Image = iconProvider.GetOrCreateImage("mnuPasteLarge", () => BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.paste_icon, LargeSize, Color.Black), Resources.button_orange_soft));
                    GetMenuItem("mnuPaste").Image = iconProvider.GetOrCreateImage("mnuPasteSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.paste_icon, 24, color));
                    GetToolItem("mnuDelete").Image = iconProvider.GetOrCreateImage("mnuDeleteLarge", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.trash_o_icon, LargeSize, color));
                    GetMenuItem("mnuDelete").Image = iconProvider.GetOrCreateImage("mnuDeleteSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.trash_o_icon, SmallSize, color));
                    // OffsetImage runs first, so the one-pixel shift applies to the 0.85-scaled
                    // pencil before the green plus badge at LargeSize / 2 + 1 is combined with it.
                    GetToolItem("mnuAddTask").Image = iconProvider.GetOrCreateImage("mnuAddTaskLarge", () => ImageProcessing.CombineImage(ImageProcessing.OffsetImage(OpenIconic.GetIcon(OpenIconic.OpenIconicIcons.pencil_icon, LargeSize, color, new SizeF(0.85f, 0.85f)), new Point(0, 1)),
                                                                                                                                            SvgConvert.GetIcon(Resources.plus_circle, LargeSize / 2 + 1, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // The small variant drops the 0.85 scale and uses the SmallSize / 2 + 4 badge.
                    GetMenuItem("mnuAddTask").Image = iconProvider.GetOrCreateImage("mnuAddTaskSmall", () => ImageProcessing.CombineImage(ImageProcessing.OffsetImage(OpenIconic.GetIcon(OpenIconic.OpenIconicIcons.pencil_icon, SmallSize, color), new Point(0, 1)),
                                                                                                                                            SvgConvert.GetIcon(Resources.plus_circle, SmallSize / 2 + 4, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // The group base comes from the Resources.GroupItem SVG in the theme colour,
                    // with the same green plus badge as Add Task.
                    GetToolItem("mnuAddGroup").Image = iconProvider.GetOrCreateImage("mnuAddGroupLarge", () => ImageProcessing.CombineImage(SvgConvert.GetIcon(Resources.GroupItem, LargeSize, color),
                                                                                                                                            SvgConvert.GetIcon(Resources.plus_circle, LargeSize / 2 + 1, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    GetMenuItem("mnuAddGroup").Image = iconProvider.GetOrCreateImage("mnuAddGroupSmall", () => ImageProcessing.CombineImage(SvgConvert.GetIcon(Resources.GroupItem, SmallSize, color),
                                                                                                                                            SvgConvert.GetIcon(Resources.plus_circle, SmallSize / 2 + 4, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // Add Resource follows the same badge pattern with the FontAwesome user glyph
                    // as its base.
                    GetToolItem("mnuAddResource").Image = iconProvider.GetOrCreateImage("mnuAddResourceLarge", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.user_icon, LargeSize, color),
                                                                                                                                            SvgConvert.GetIcon(Resources.plus_circle, LargeSize / 2 + 1, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    GetMenuItem("mnuAddResource").Image = iconProvider.GetOrCreateImage("mnuAddResourceSmall", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.user_icon, SmallSize, color),
                                                                                                                                            SvgConvert.GetIcon(Resources.plus_circle, SmallSize / 2 + 4, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // Manual scheduling stencils a bar-chart glyph at 1.2 scale onto the green
                    // button; only a tool-strip image is set.
                    GetToolItem("mnuSchedulingManual").Image = iconProvider.GetOrCreateImage("mnuSchedulingManualLarge", () => BitmapButtonExtensions.StencilCutOut(Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.chart_bar_icon, LargeSize, Color.Black,  new SizeF(1.2f, 1.2f)),Resources.button_green_soft));
                    // Built outside the lambda and captured by it, so the map is created even when
                    // the factory is never called. It pairs Black with the theme colour, Blue with
                    // MetroColors.Yellow and Orange with MetroColors.Blue, and goes to
                    // SvgConvert.GetIcon in place of a single colour.
                    ColorMap schedulingColorMap = new ColorMap();
                    schedulingColorMap.Add(Color.Black, color);
                    schedulingColorMap.Add(Color.Blue, MetroColors.Yellow);
                    schedulingColorMap.Add(Color.Orange, MetroColors.Blue);
                    // This SvgConvert overload takes the scale before the colour map rather than
                    // after a colour.
                    GetToolItem("mnuSchedulingAutomatic").Image = iconProvider.GetOrCreateImage("mnuSchedulingAutomaticLarge", () => SvgConvert.GetIcon(Resources.autoscheduling, LargeSize, new SizeF(1.2f,1.2f), schedulingColorMap));
                    // Drawn at LargeSize + 4, so 36 for 32, with Color.Empty as its colour, then
                    // stencilled onto the blue button.
                    GetToolItem("mnuUndo").Image = iconProvider.GetOrCreateImage("mnuUndoLarge", () => BitmapButtonExtensions.StencilCutOut(Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.left_circled_icon, LargeSize + 4, Color.Empty, new SizeF(1.2f, 1.2f)),Resources.button_blue_soft));
                    GetMenuItem("mnuUndo").Image = iconProvider.GetOrCreateImage("mnuUndoSmall", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.left_circled_icon, SmallSize, MetroColors.Blue, new SizeF(1.2f, 1.2f)));
                    GetMenuItem("mnuUndo").Image = iconProvider.GetOrCreateImage("mnuUndoSmall", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.left_circled_icon, SmallSize, inverseColor, new SizeF(1.2f, 1.2f)));
                    // Redo mirrors undo with the right-pointing circled glyph, the same size,
                    // scale and button.
                    GetToolItem("mnuRedo").Image = iconProvider.GetOrCreateImage("mnuRedoLarge", () => BitmapButtonExtensions.StencilCutOut(Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.right_circled_icon, LargeSize + 4, Color.Empty, new SizeF(1.2f, 1.2f)),Resources.button_blue_soft));
                    GetMenuItem("mnuRedo").Image = iconProvider.GetOrCreateImage("mnuRedoSmall", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.right_circled_icon, SmallSize, MetroColors.Blue, new SizeF(1.2f, 1.2f)));
                    GetMenuItem("mnuRedo").Image = iconProvider.GetOrCreateImage("mnuRedoSmall", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.right_circled_icon, SmallSize, inverseColor, new SizeF(1.2f, 1.2f)));
                    // The large find icon uses the overload without a scale, while the small one
                    // passes (1, 1).
                    GetToolItem("mnuFind").Image = iconProvider.GetOrCreateImage("mnuFindLarge", () => SvgConvert.GetIcon(Resources.binoculars, LargeSize, color));
                    GetMenuItem("mnuFind").Image = iconProvider.GetOrCreateImage("mnuFindSmall", () => SvgConvert.GetIcon(Resources.binoculars, SmallSize, color, new SizeF(1f,1f)));
                    // Find More combines the binoculars base with the blue arrow badge used by the
                    // export icons.
                    GetToolItem("mnuFindMore").Image = iconProvider.GetOrCreateImage("mnuFindMoreLarge", () => ImageProcessing.CombineImage(SvgConvert.GetIcon(Resources.binoculars, LargeSize, color, new SizeF(1f,1f)),
                                                                                                                                            SvgConvert.GetIcon(Resources.arrow_circle_right, LargeSize / 2 + 1, Color.Black, MetroColors.Blue, Color.White, inverseColor), ContentAlignment.BottomRight));
                    GetMenuItem("mnuFindMore").Image = iconProvider.GetOrCreateImage("mnuFindMoreSmall", () => ImageProcessing.CombineImage(SvgConvert.GetIcon(Resources.binoculars, SmallSize, color, new SizeF(1f,1f)),
                                                                                                                                        SvgConvert.GetIcon(Resources.arrow_circle_right, SmallSize / 2 + 4, Color.Black, MetroColors.Blue, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // Select All and Inverse Selection use single glyphs from the
                    // GoogleMaterialDesign set in the theme colour.
                    GetToolItem("mnuSelectAll").Image = iconProvider.GetOrCreateImage("mnuSelectAllLarge", () => GoogleMaterialDesign.GetIcon(GoogleMaterialDesign.GoogleMaterialDesignIcons.select_all_icon, LargeSize, color));
                    GetMenuItem("mnuSelectAll").Image = iconProvider.GetOrCreateImage("mnuSelectAllSmall", () => GoogleMaterialDesign.GetIcon(GoogleMaterialDesign.GoogleMaterialDesignIcons.select_all_icon, SmallSize, color));
                    GetToolItem("mnuInverseSelection").Image = iconProvider.GetOrCreateImage("mnuInverseSelectionLarge", () => GoogleMaterialDesign.GetIcon(GoogleMaterialDesign.GoogleMaterialDesignIcons.playlist_check_icon, LargeSize, color));
                    GetMenuItem("mnuInverseSelection").Image = iconProvider.GetOrCreateImage("mnuInverseSelectionSmall", () => GoogleMaterialDesign.GetIcon(GoogleMaterialDesign.GoogleMaterialDesignIcons.playlist_check_icon, SmallSize, color));
                    // The large baseline icon stencils the bookmark at 0.8 scale onto the magenta
                    // button before the blue plus badge is combined with it. The small one skips
                    // the stencil and draws the bookmark in black at 0.9 scale.
                    GetToolItem("mnuAddProjectBaseline").Image = iconProvider.GetOrCreateImage("mnuAddProjectBaselineLarge", () => ImageProcessing.CombineImage(BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.bookmark_icon, LargeSize, Color.Black, new SizeF(0.8f, 0.8f)), Resources.button_magenta_soft),
                                                                                                                                        SvgConvert.GetIcon(Resources.plus_circle, LargeSize / 2 + 1, Color.Black, MetroColors.Blue, Color.White, inverseColor), ContentAlignment.BottomRight));
                    GetMenuItem("mnuAddProjectBaseline").Image = iconProvider.GetOrCreateImage("mnuAddProjectBaselineSmall", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.bookmark_icon, SmallSize, Color.Black, new SizeF(0.9f, 0.9f)),
                                                                                                                                    SvgConvert.GetIcon(Resources.plus_circle, SmallSize / 2 + 4, Color.Black, MetroColors.Blue, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // Uses MiddleRight with an offset of Point(2, 0) and passes the theme colour
                    // and white as the trailing colours. The calendar base is in Color.Silver and
                    // the edit glyph is scaled to 0.8.
                    GetToolItem("mnuEditProjectBaselines").Image = iconProvider.GetOrCreateImage("mnuEditProjectBaselinesLarge", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.calendar_o_icon, LargeSize, Color.Silver),
                                                                                                                                    FontAwesome.GetIcon(FontAwesome.AwesomeIcons.edit_icon, LargeSize, color, new SizeF(0.8f,0.8f)), ContentAlignment.MiddleRight, new Point(2,0), color, Color.White));
                    // Same as the large variant at SmallSize, with the edit glyph at 0.9 scale.
                    GetMenuItem("mnuEditProjectBaselines").Image = iconProvider.GetOrCreateImage("mnuEditProjectBaselinesSmall", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.calendar_o_icon, SmallSize, Color.Silver),
                                                                                                                                    FontAwesome.GetIcon(FontAwesome.AwesomeIcons.edit_icon, SmallSize, color, new SizeF(0.9f,0.9f)), ContentAlignment.MiddleRight, new Point(2, 0), color, Color.White));
                    // Show Baselines combines the calendar glyph in the theme colour with a green
                    // check_circle badge.
                    GetToolItem("mnuShowProjectBaselines").Image = iconProvider.GetOrCreateImage("mnuShowProjectBaselinesLarge", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.calendar_icon, LargeSize, color, new SizeF(1f,1f)),
                                                                                                                                SvgConvert.GetIcon(Resources.check_circle, LargeSize / 2 + 1, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    GetMenuItem("mnuShowProjectBaselines").Image = iconProvider.GetOrCreateImage("mnuShowProjectBaselinesSmall", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.calendar_icon, SmallSize, color, new SizeF(1f,1f)),
                                                                                                                                SvgConvert.GetIcon(Resources.check_circle, SmallSize / 2 + 4, Color.Black, MetroColors.Green, Color.White, inverseColor), ContentAlignment.BottomRight));
                    // Hide uses a blue calendar base with an eye_slash overlay, through the
                    // overload with Point.Empty and the theme colour and white as trailing
                    // colours.
                    GetToolItem("mnuHideAllProjectBaselines").Image = iconProvider.GetOrCreateImage("mnuHideAllProjectBaselinesLarge", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.calendar_icon, LargeSize, MetroColors.Blue, new SizeF(1f,1f)),
                                                                                                                                        FontAwesome.GetIcon(FontAwesome.AwesomeIcons.eye_slash_icon, LargeSize / 2 + 1, color), ContentAlignment.BottomRight, Point.Empty, color, Color.White));
                    GetMenuItem("mnuHideAllProjectBaselines").Image = iconProvider.GetOrCreateImage("mnuHideAllProjectBaselinesSmall", () => ImageProcessing.CombineImage(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.calendar_icon, SmallSize, MetroColors.Blue, new SizeF(1f,1f)),
                                                                                                                                        FontAwesome.GetIcon(FontAwesome.AwesomeIcons.eye_slash_icon, SmallSize / 2 + 4, color), ContentAlignment.BottomRight, Point.Empty, color, Color.White));
                    // Project cost stencils a 1.1-scaled dollar glyph onto the teal button; the
                    // small variant is the plain glyph.
                    GetToolItem("mnuProjectCost").Image = iconProvider.GetOrCreateImage("mnuProjectCostLarge", () => BitmapButtonExtensions.StencilCutOut(Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.dollar_icon, LargeSize, Color.Black, new SizeF(1.1f, 1.1f)), Resources.button_teal_soft));
                    GetMenuItem("mnuProjectCost").Image = iconProvider.GetOrCreateImage("mnuProjectCostSmall", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.dollar_icon, SmallSize, color));
                    // The large ASAP glyph is scaled to 0.8; the small one uses the default
                    // overload.
                    GetToolItem("mnuASAP").Image = iconProvider.GetOrCreateImage("mnuASAPLarge", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.arrow_circle_o_left_icon, LargeSize, color, new SizeF(0.8f, 0.8f)));
                    GetMenuItem("mnuASAP").Image = iconProvider.GetOrCreateImage("mnuASAPSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.arrow_circle_o_left_icon, SmallSize, color));
                    // Solve, Project Settings and Project Calendars follow the stencilled-button
                    // pattern with green, blue and orange buttons, and plain glyphs for the menu.
                    GetToolItem("mnuSolve").Image = iconProvider.GetOrCreateImage("mnuSolveLarge", () => BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.gear_icon, LargeSize, Color.Black),Resources.button_green_soft));
                    GetMenuItem("mnuSolve").Image = iconProvider.GetOrCreateImage("mnuSolveSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.gear_icon, SmallSize, color));
                    GetToolItem("mnuProjectSettings").Image = iconProvider.GetOrCreateImage("mnuProjectSettingsLarge", () => BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.gears_icon, LargeSize, Color.Black),Resources.button_blue_soft));
                    GetMenuItem("mnuProjectSettings").Image = iconProvider.GetOrCreateImage("mnuProjectSettingsSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.gears_icon, SmallSize, color));
                    GetToolItem("mnuProjectCalendars").Image = iconProvider.GetOrCreateImage("mnuProjectCalendarsLarge", () => BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.calendar_check_o_icon, LargeSize, Color.Black),Resources.button_orange_soft));
                    GetMenuItem("mnuProjectCalendars").Image = iconProvider.GetOrCreateImage("mnuProjectCalendarsSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.calendar_check_o_icon, SmallSize, color));
                    // These two keys carry no Large suffix, and the overlay glyph is drawn at full
                    // LargeSize on top of the stencilled database.
                    GetToolItem("mnuSqlServerConnect").Image = iconProvider.GetOrCreateImage("mnuSqlServerConnect", () => ImageProcessing.CombineImage(BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.database_icon, LargeSize, Color.Black), Resources.button_green_soft),
                                                                                                                                FontAwesome.GetIcon(FontAwesome.AwesomeIcons.share_square_icon, LargeSize, color), ContentAlignment.BottomRight));
                    // Disconnect differs from connect only in the orange button and the times
                    // glyph.
                    GetToolItem("mnuSqlServerDisconnect").Image = iconProvider.GetOrCreateImage("mnuSqlServerDisconnect", () => ImageProcessing.CombineImage(BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.database_icon, LargeSize, Color.Black),Resources.button_orange_soft),
                                                                                                                                FontAwesome.GetIcon(FontAwesome.AwesomeIcons.times_icon, LargeSize, color), ContentAlignment.BottomRight));
                    // Both layers are at SmallSize. The database glyph is drawn in the theme
                    // colour and passed to ColorizeInner with the theme colour and opaque
                    // inverseColor, then combined with the dim-grey cloud at MiddleCenter.
                    GetMenuItem("mnuSQLCreateNewDatabase").Image = iconProvider.GetOrCreateImage("mnuSQLCreateNewDatabaseSmall", () => ImageProcessing.CombineImage(ModernUi.GetIcon(ModernUi.ModernUiIcons.cloud_download,SmallSize,Color.DimGray),
                                                                                                                                ImageProcessing.ColorizeInner(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.database_icon,SmallSize, color), color, inverseColor), ContentAlignment.MiddleCenter));
                    // Drop Database centres the red times_circle badge on a silver cloud.
                    GetMenuItem("mnuSQLDropDatabase").Image = iconProvider.GetOrCreateImage("mnuSQLDropDatabaseSmall",() => ImageProcessing.CombineImage(ModernUi.GetIcon(ModernUi.ModernUiIcons.cloud_download, SmallSize, Color.Silver),
                                                                                                                                    SvgConvert.GetIcon(Resources.times_circle, SmallSize / 2 + 4, Color.Black, MetroColors.Red, Color.White, inverseColor),ContentAlignment.MiddleCenter));
                    // The large delete icon uses the overload with offset and colours, passing
                    // MetroColors.Red and white after Point.Empty.
                    GetToolItem("mnuSqlServerDeleteProject").Image = iconProvider.GetOrCreateImage("mnuSqlServerDeleteProjectLarge", () => ImageProcessing.CombineImage(OpenIconic.GetIcon(OpenIconic.OpenIconicIcons.pencil_icon, LargeSize, color),
                                                                                                                                                                                                                                    SvgConvert.GetIcon(Resources.times_circle, LargeSize / 2 + 1, Color.Black, MetroColors.Red, Color.White, inverseColor), ContentAlignment.BottomRight,Point.Empty,
                                                                                                                                                                                                                                    MetroColors.Red, Color.White));
                    // The small delete icon uses a silver pencil and places the badge at
                    // MiddleCenter rather than BottomRight.
                    GetMenuItem("mnuSqlServerDeleteProject").Image = iconProvider.GetOrCreateImage("mnuSqlServerDeleteProjectSmall", () => ImageProcessing.CombineImage(OpenIconic.GetIcon(OpenIconic.OpenIconicIcons.pencil_icon, SmallSize, Color.Silver),
                                                                                                                                                                                                                                SvgConvert.GetIcon(Resources.times_circle, SmallSize / 2 + 4, Color.Black, MetroColors.Red, Color.White, inverseColor), ContentAlignment.MiddleCenter));
                    // Language and license-key items have menu images only.
                    GetMenuItem("mnuLanguage").Image = iconProvider.GetOrCreateImage("mnuLanguageSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.language_icon, SmallSize, color));
                    // The large Gantt settings icon is drawn in MetroColors.Blue and the small one
                    // in the theme colour, both at 1.1 scale.
                    GetToolItem("mnuGanttSettings").Image = iconProvider.GetOrCreateImage("mnuGanttSettingsLarge", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.settings, LargeSize, MetroColors.Blue, new SizeF(1.1f,1.1f)));
                    GetMenuItem("mnuGanttSettings").Image = iconProvider.GetOrCreateImage("mnuGanttSettingsSmall", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.settings, SmallSize, color, new SizeF(1.1f, 1.1f)));
                    GetMenuItem("mnuEnterLicenseKey").Image = iconProvider.GetOrCreateImage("mnuEnterLicenseKeySmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.key_icon, SmallSize, color));

                    // The remaining menu-only items get single FontAwesome glyphs at SmallSize.
                    // Several commands share a glyph, but each keeps its own key.
                    GetMenuItem("mnuCreateRandomData250").Image = iconProvider.GetOrCreateImage("mnuCreateRandomData250Small", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.database_icon, SmallSize, color));
                    GetMenuItem("mnuCreateRandomData500").Image = iconProvider.GetOrCreateImage("mnuCreateRandomData500Small", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.database_icon, SmallSize, color));
                    GetMenuItem("mnuCreateRandomData1000").Image = iconProvider.GetOrCreateImage("mnuCreateRandomData1000Small", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.database_icon, SmallSize, color));
                    GetMenuItem("mnuCreateRandomDataRepeated").Image = iconProvider.GetOrCreateImage("mnuCreateRandomDataRepeatedSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.question_icon, SmallSize, color));
                    GetMenuItem("mnuTestUndoRedoStopwatch").Image = iconProvider.GetOrCreateImage("mnuTestUndoRedoStopwatchSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.question_icon, SmallSize, color));
                    GetMenuItem("mnuRandomDeleteTest").Image = iconProvider.GetOrCreateImage("mnuRandomDeleteTestSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.question_icon, SmallSize, color));
                    GetMenuItem("mnuRandomMoveTest").Image = iconProvider.GetOrCreateImage("mnuRandomMoveTestSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.database_icon, SmallSize, color));
                    // Drawn in MetroColors.Red, like the Exit menu icon.
                    GetMenuItem("mnuCancel").Image = iconProvider.GetOrCreateImage("mnuCancelSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.minus_circle_icon, SmallSize, MetroColors.Red));
                    GetMenuItem("mnuOpenKolischInstanz").Image = iconProvider.GetOrCreateImage("mnuOpenKolischInstanzSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.external_link_square_icon, SmallSize, color));
                    // Requests the key already used for the Solve menu item, with an identical
                    // factory.
                    GetMenuItem("mnuSolve1").Image = iconProvider.GetOrCreateImage("mnuSolveSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.gear_icon, SmallSize, color));
                    // Help and About stencil their glyphs onto the blue button for the tool strip
                    // and use MetroColors.Blue for the menu.
                    GetToolItem("mnuHelpIndex").Image = iconProvider.GetOrCreateImage("mnuHelpIndexLarge", () => BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.question_circle_icon, LargeSize, Color.Black), Resources.button_blue_soft));
                    GetMenuItem("mnuHelpIndex").Image = iconProvider.GetOrCreateImage("mnuHelpIndexSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.question_circle_icon, SmallSize, MetroColors.Blue));
                    GetToolItem("mnuAbout").Image = iconProvider.GetOrCreateImage("mnuAboutLarge", () => BitmapButtonExtensions.StencilCutOut(FontAwesome.GetIcon(FontAwesome.AwesomeIcons.info_circle_icon, LargeSize, Color.Black), Resources.button_blue_soft));
                    GetMenuItem("mnuAbout").Image = iconProvider.GetOrCreateImage("mnuAboutSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.info_circle_icon, SmallSize, MetroColors.Blue));
                    // The website items all use the chevron glyph. The small variants differ only
                    // in colour: theme colour, MetroColors.Orange or MetroColors.Blue.
                    GetToolItem("mnuLorsaRixWebsite").Image = iconProvider.GetOrCreateImage("mnuLorsaRixWebsiteLarge", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.chevron_circle_right_icon, LargeSize, color));
                    GetMenuItem("mnuLorsaRixWebsite").Image = iconProvider.GetOrCreateImage("mnuLorsaRixWebsiteSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.chevron_circle_right_icon, SmallSize, color));
                    GetMenuItem("mnuCloudServiceWebsite").Image = iconProvider.GetOrCreateImage("mnuCloudServiceWebsiteSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.chevron_circle_right_icon, SmallSize, MetroColors.Orange));
                    GetMenuItem("mnuProjectPlannerWebsite").Image = iconProvider.GetOrCreateImage("mnuProjectPlannerWebsiteSmall", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.chevron_circle_right_icon, SmallSize, MetroColors.Blue));
                    // ImageList assigns indexes in the order of Add, so this first image gets
                    // index 0 and the seventh gets index 6; reordering or removing a line shifts
                    // every later index. If the catch fires before or during these calls, the list
                    // keeps only the images added so far.
                    imlTabIcons.Images.Add(iconProvider.GetOrCreateImage("TabGantt", () => OpenIconic.GetIcon(OpenIconic.OpenIconicIcons.pencil_icon, TabSize, inverseColor)));
                    imlTabIcons.Images.Add(iconProvider.GetOrCreateImage("TabResources", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.avatar, TabSize, inverseColor)));
                    imlTabIcons.Images.Add(iconProvider.GetOrCreateImage("TabTasks", () => FontAwesome.GetIcon(FontAwesome.AwesomeIcons.tasks_icon, TabSize, inverseColor)));
                    imlTabIcons.Images.Add(iconProvider.GetOrCreateImage("TabGroups", () => SvgConvert.GetIcon(Resources.GanttGroup3, TabSize, inverseColor)));
                    imlTabIcons.Images.Add(iconProvider.GetOrCreateImage("TabResources", () => ModernUi.GetIcon(ModernUi.ModernUiIcons.avatar1, TabSize, inverseColor)));
                    imlTabIcons.Images.Add(iconProvider.GetOrCreateImage("TabSkills", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.graduation_icon, TabSize, inverseColor)));
                    imlTabIcons.Images.Add(iconProvider.GetOrCreateImage("TabCalendar", () => Brankic1979.GetIcon(Brankic1979.Brankic1979Icons.clock_icon, TabSize, inverseColor)));
                    // Debug.Print is compiled only when DEBUG is defined, so release builds drop
                    // this output. It prints only when the provider's NotFoundCount is positive.
                    if (iconProvider.NotFoundCount > 0)
                        System.Diagnostics.Debug.Print("NotFoundCount = " + iconProvider.NotFoundCount);
                }
            }
            catch (Exception ex)
            {
                loadError = true;
            }
            // Reached after both the normal path and the catch, so the layout suspended above is
            // resumed however the loading inside the try stopped.
            tools.ResumeLayout();
            menus.ResumeLayout();
        }

        /// <summary>
        /// Looks up a tool-strip item by its name in Tools.Buttons. It returns null instead of
        /// throwing when the name is absent, which leaves the caller to fail on the Image
        /// assignment. It throws if LoadIcons has not yet set Tools.
        /// </summary>
        ToolStripItem GetToolItem(string key)
        {
            ToolStripItem btn;
            if (Tools.Buttons.TryGetValue(key, out btn))
            {
                return btn;
            }
            else return null;

        }
        /// <summary>
        /// Same lookup against Menus.Buttons, typed as ToolStripMenuItem, and null on a missing
        /// name. Unlike the tool lookup, its result can be used where a menu item is required.
        /// </summary>
        ToolStripMenuItem GetMenuItem(string key)
        {
            ToolStripMenuItem btn;
            if (Menus.Buttons.TryGetValue(key, out btn))
            {
                return btn;
            }
            else return null;
        }
    }


}
