/*
 * Loads icons of the openiconic set from embedded SVG resources and renders them as bitmaps. The
 * public overloads pack colors into a ColorMap and call the four-argument GetIcon. That method
 * strips the trailing _icon from the enum name, turns the remaining underscores into dashes and
 * opens the matching resource stream. It then hands the parsed document to
 * SvgConvertInternal.GetIcon with the scale factor unchanged.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Svg;

namespace IS.VectorIconProvider
{
    public static class OpenIconic
    {
        /// <summary>
        /// replaces underscore '_' with dashes '-' and strips the last part of the tag (cutting of '_icon')
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static string FixTag(string tag)
        {
            // Example: arrow_circle_bottom_icon is cut at its last underscore to
            // arrow_circle_bottom, then becomes arrow-circle-bottom. The tag must contain an
            // underscore; otherwise LastIndexOf returns -1 and Substring throws.
            tag = tag.Substring(0, tag.LastIndexOf('_'));
            return tag.Replace("_", "-");
        }

        /// <summary>
        /// the OpenIconic icons as strings
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image GetIcon(OpenIconicIcons tag, int size)
        {
            // Without a ColorMap the SVG keeps its own fill colors, and with no scale factor the
            // document is set to size by size.
            return GetIcon(tag, size, SizeF.Empty, null);
        }

        public static Image GetIcon(OpenIconicIcons tag, int size, Color color)
        {
            ColorMap colorMap = new ColorMap();
            // The key Color.Empty means every fill gets this one color.
            colorMap.Add(Color.Empty, color);
            return GetIcon(tag, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(OpenIconicIcons tag, int size, Color color, SizeF scaleSize)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(Color.Empty, color);
            // The scale factor is used as given here, unlike ModernUi, which multiplies it by 1.5.
            // With size 16 and 1.5 by 1.5, the document is set to 24 by 24 and then cropped to its
            // centered 16 by 16.
            return GetIcon(tag, size, scaleSize, colorMap);
        }

        public static Image GetIcon(OpenIconicIcons tag, int size, Color colorFind1, Color colorReplace1)
        {
            ColorMap colorMap = new ColorMap();
            // Without a Color.Empty key, SvgConvertInternal hands the map to SvgReplaceFill for
            // each top-level element.
            colorMap.Add(colorFind1, colorReplace1);
            return GetIcon(tag, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(OpenIconicIcons tag, int size, Color colorFind1, Color colorReplace1, Color colorFind2, Color colorReplace2)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(colorFind1, colorReplace1);
            colorMap.Add(colorFind2, colorReplace2);
            return GetIcon(tag, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(OpenIconicIcons tag, int size, SizeF scaleFactor, ColorMap map)
        {
            // the OpenIconic icon name
            string tagName = FixTag(tag.ToString());
            // For print_icon the resource read is IS.VectorIconProvider.openiconic.print.svg.
            string fontAwesomeTag = $"IS.VectorIconProvider.openiconic.{tagName}.svg";

            // Resources are looked up in the assembly of FontAwesome, not in that of this class.
            Assembly currentAssemblly = Assembly.GetAssembly(typeof(FontAwesome));

            Stream resStream = null;
            try
            {
                resStream = currentAssemblly.GetManifestResourceStream(fontAwesomeTag);

                if (resStream == null)
                {
                    // A tag with no embedded resource yields null rather than an exception.
                    return null;
                }

                // Parsing or rendering errors are caught below and turn into null; only FixTag,
                // which runs before the try, can throw to the caller.
                var svgDocument = SvgDocument.Open<SvgDocument>(resStream);

                return SvgConvertInternal.GetIcon(svgDocument, size, scaleFactor, map);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (resStream != null)
                {
                    // The stream is disposed on every exit from the try, including the successful
                    // return, after the document has been parsed from it.
                    resStream.Dispose();
                    resStream = null;
                }
            }
            // Reached only after an exception was swallowed.
            return null;
        }

        /* icon list
          underscores will be converted into dashes
        */

        public enum OpenIconicIcons
        {
            /// <summary>
            /// Every member ends in _icon, which FixTag cuts off, and the rest must match a
            /// resource file; account_login_icon loads openiconic.account-login.svg.
            /// </summary>
            account_login_icon,
            account_logout_icon,
            action_redo_icon,
            action_undo_icon,
            align_center_icon,
            align_left_icon,
            align_right_icon,
            aperture_icon,
            arrow_bottom_icon,
            /// <summary>
            /// Multi-word names keep their order: arrow_circle_left_icon loads
            /// arrow-circle-left.svg.
            /// </summary>
            arrow_circle_bottom_icon,
            arrow_circle_left_icon,
            arrow_circle_right_icon,
            arrow_circle_top_icon,
            arrow_left_icon,
            arrow_right_icon,
            arrow_thick_bottom_icon,
            arrow_thick_left_icon,
            arrow_thick_right_icon,
            arrow_thick_top_icon,
            arrow_top_icon,
            audio_spectrum_icon,
            audio_icon,
            badge_icon,
            ban_icon,
            bar_chart_icon,
            basket_icon,
            battery_empty_icon,
            battery_full_icon,
            beaker_icon,
            bell_icon,
            bluetooth_icon,
            bold_icon,
            bolt_icon,
            book_icon,
            bookmark_icon,
            box_icon,
            briefcase_icon,
            british_pound_icon,
            browser_icon,
            brush_icon,
            bug_icon,
            bullhorn_icon,
            calculator_icon,
            calendar_icon,
            camera_slr_icon,
            caret_bottom_icon,
            caret_left_icon,
            caret_right_icon,
            caret_top_icon,
            cart_icon,
            chat_icon,
            check_icon,
            chevron_bottom_icon,
            chevron_left_icon,
            chevron_right_icon,
            chevron_top_icon,
            circle_check_icon,
            circle_x_icon,
            clipboard_icon,
            clock_icon,
            cloud_download_icon,
            cloud_upload_icon,
            cloud_icon,
            cloudy_icon,
            code_icon,
            cog_icon,
            collapse_down_icon,
            collapse_left_icon,
            collapse_right_icon,
            collapse_up_icon,
            command_icon,
            comment_square_icon,
            compass_icon,
            contrast_icon,
            copywriting_icon,
            credit_card_icon,
            crop_icon,
            dashboard_icon,
            /// <summary>
            /// data_transfer_download_icon becomes data-transfer-download, since only the last
            /// underscore is removed together with its suffix.
            /// </summary>
            data_transfer_download_icon,
            data_transfer_upload_icon,
            delete_icon,
            dial_icon,
            document_icon,
            dollar_icon,
            /// <summary>
            /// double_quote_sans_left_icon loads double-quote-sans-left.svg.
            /// </summary>
            double_quote_sans_left_icon,
            double_quote_sans_right_icon,
            double_quote_serif_left_icon,
            double_quote_serif_right_icon,
            droplet_icon,
            eject_icon,
            elevator_icon,
            ellipses_icon,
            envelope_closed_icon,
            envelope_open_icon,
            euro_icon,
            excerpt_icon,
            expand_down_icon,
            expand_left_icon,
            expand_right_icon,
            expand_up_icon,
            external_link_icon,
            eye_icon,
            eyedropper_icon,
            file_icon,
            fire_icon,
            flag_icon,
            flash_icon,
            folder_icon,
            fork_icon,
            fullscreen_enter_icon,
            fullscreen_exit_icon,
            globe_icon,
            graph_icon,
            grid_four_up_icon,
            grid_three_up_icon,
            grid_two_up_icon,
            hard_drive_icon,
            header_icon,
            headphones_icon,
            heart_icon,
            home_icon,
            image_icon,
            inbox_icon,
            infinity_icon,
            info_icon,
            italic_icon,
            justify_center_icon,
            justify_left_icon,
            justify_right_icon,
            key_icon,
            laptop_icon,
            layers_icon,
            lightbulb_icon,
            link_broken_icon,
            link_intact_icon,
            list_rich_icon,
            list_icon,
            location_icon,
            /// <summary>
            /// lock_locked_icon keeps both words: only the part after the final underscore is
            /// dropped, giving lock-locked.
            /// </summary>
            lock_locked_icon,
            lock_unlocked_icon,
            loop_circular_icon,
            loop_square_icon,
            loop_icon,
            magnifying_glass_icon,
            map_marker_icon,
            map_icon,
            media_pause_icon,
            media_play_icon,
            media_record_icon,
            media_skip_backward_icon,
            media_skip_forward_icon,
            media_step_backward_icon,
            media_step_forward_icon,
            media_stop_icon,
            medical_cross_icon,
            menu_icon,
            microphone_icon,
            minus_icon,
            monitor_icon,
            /// <summary>
            /// moon_icon loads moon.svg. The lookup uses the member's name, so renaming or removing
            /// a member changes or breaks which file loads, while reordering members does not.
            /// </summary>
            moon_icon,
            move_icon,
            musical_note_icon,
            paperclip_icon,
            pencil_icon,
            people_icon,
            person_icon,
            phone_icon,
            pie_chart_icon,
            pin_icon,
            play_circle_icon,
            plus_icon,
            power_standby_icon,
            print_icon,
            project_icon,
            pulse_icon,
            puzzle_piece_icon,
            question_mark_icon,
            rain_icon,
            random_icon,
            reload_icon,
            resize_both_icon,
            resize_height_icon,
            resize_width_icon,
            /// <summary>
            /// rss_alt_icon maps to rss-alt.svg, next to rss_icon, which maps to rss.svg.
            /// </summary>
            rss_alt_icon,
            rss_icon,
            script_icon,
            share_boxed_icon,
            share_icon,
            shield_icon,
            signal_icon,
            signpost_icon,
            sort_ascending_icon,
            sort_descending_icon,
            spreadsheet_icon,
            star_icon,
            sun_icon,
            tablet_icon,
            tag_icon,
            tags_icon,
            target_icon,
            task_icon,
            terminal_icon,
            text_icon,
            thumb_down_icon,
            thumb_up_icon,
            timer_icon,
            transfer_icon,
            trash_icon,
            underline_icon,
            vertical_align_bottom_icon,
            vertical_align_center_icon,
            vertical_align_top_icon,
            video_icon,
            volume_high_icon,
            volume_low_icon,
            volume_off_icon,
            warning_icon,
            wifi_icon,
            wrench_icon,
            /// <summary>
            /// x_icon is cut to the single letter x, so it loads openiconic.x.svg.
            /// </summary>
            x_icon,
            yen_icon,
            /// <summary>
            /// zoom_in_icon and zoom_out_icon load zoom-in.svg and zoom-out.svg.
            /// </summary>
            zoom_in_icon,
            zoom_out_icon,
        }
    }
}
