/*
 * Renders an icon, chosen by enum member, from an SVG embedded in the assembly into a
 * System.Drawing image at a requested size. The convenience overloads differ only in how they
 * build the ColorMap and the scale factor. Each of them calls the four-argument GetIcon, which
 * turns the member name into a resource name, opens the resource stream, parses it with the Svg
 * library and passes the document to SvgConvertInternal for drawing. A missing resource, or any
 * exception while parsing or converting, yields null instead of an image, and the stream is
 * disposed on every path out of the try.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

using Svg;

namespace IS.VectorIconProvider
{
	public static class FontAwesome
	{
		/// <summary>
		/// Turns an enum member name into the resource's file stem. The text from the last
		/// underscore on is dropped and the remaining underscores become hyphens, so
		/// arrow_circle_o_down_icon gives arrow-circle-o-down and FontAwesome_icon gives
		/// FontAwesome. Every member below ends in _icon, so the cut removes just that suffix.
		/// </summary>
		private static string FixTag(string tag)
		{
			tag = tag.Substring(0, tag.LastIndexOf('_'));
			return tag.Replace('_', '-');
		}

		/// <summary>
		/// Members take implicit values from 0 in declaration order, so inserting one renumbers
		/// those after it. Only the name matters for loading, since GetIcon reads it through
		/// ToString. A member whose stem has no matching embedded .svg makes GetIcon return null.
		/// </summary>
		public enum AwesomeIcons
		{
			adjust_icon,
			adn_icon,
			align_center_icon,
			align_justify_icon,
			align_left_icon,
			align_right_icon,
			ambulance_icon,
			anchor_icon,
			android_icon,
			angle_double_down_icon,
			angle_double_left_icon,
			angle_double_right_icon,
			angle_double_up_icon,
			angle_down_icon,
			angle_left_icon,
			angle_right_icon,
			angle_up_icon,
			apple_icon,
			archive_icon,
			arrow_circle_down_icon,
			arrow_circle_left_icon,
			arrow_circle_o_down_icon,
			arrow_circle_o_left_icon,
			arrow_circle_o_right_icon,
			arrow_circle_o_up_icon,
			arrow_circle_right_icon,
			arrow_circle_up_icon,
			arrow_down_icon,
			arrow_left_icon,
			arrow_right_icon,
			arrow_up_icon,
			arrows_alt_icon,
			arrows_h_icon,
			arrows_v_icon,
			arrows_icon,
			asterisk_icon,
			automobile_icon,
			backward_icon,
			ban_icon,
			bar_chart_o_icon,
			barcode_icon,
			beer_icon,
			behance_square_icon,
			behance_icon,
			bell_o_icon,
			bell_icon,
			bitbucket_square_icon,
			bitbucket_icon,
			bitcoin_icon,
			bold_icon,
			bomb_icon,
			book_icon,
			bookmark_o_icon,
			bookmark_icon,
			briefcase_icon,
			bug_icon,
			building_o_icon,
			building_icon,
			bullhorn_icon,
			bullseye_icon,
			cab_icon,
			calendar_check_o_icon,
			calendar_o_icon,
			calendar_icon,
			camera_retro_icon,
			camera_icon,
			caret_down_icon,
			caret_left_icon,
			caret_right_icon,
			caret_up_icon,
			certificate_icon,
			chain_icon,
			check_circle_o_icon,
			check_circle_icon,
			check_square_o_icon,
			check_square_icon,
			check_icon,
			chevron_circle_down_icon,
			chevron_circle_left_icon,
			chevron_circle_right_icon,
			chevron_circle_up_icon,
			chevron_down_icon,
			chevron_left_icon,
			chevron_right_icon,
			chevron_up_icon,
			child_icon,
			circle_o_notch_icon,
			circle_o_icon,
			circle_thin_icon,
			circle_icon,
			clock_o_icon,
			cloud_download_icon,
			cloud_upload_icon,
			cloud_icon,
			cny_icon,
			code_fork_icon,
			code_icon,
			codepen_icon,
			coffee_icon,
			columns_icon,
			comment_o_icon,
			comment_icon,
			comments_o_icon,
			comments_icon,
			compass_icon,
			compress_icon,
			copy_icon,
			credit_card_icon,
			crop_icon,
			crosshairs_icon,
			css3_icon,
			cube_icon,
			cubes_icon,
			cut_icon,
			cutlery_icon,
			dashboard_icon,
			database_icon,
			dedent_icon,
			delicious_icon,
			desktop_icon,
			deviantart_icon,
			digg_icon,
			dollar_icon,
			dot_circle_o_icon,
			download_icon,
			dribbble_icon,
			dropbox_icon,
			drupal_icon,
			edit_icon,
			eject_icon,
			ellipsis_h_icon,
			ellipsis_v_icon,
			envelope_o_icon,
			envelope_square_icon,
			envelope_icon,
			eraser_icon,
			euro_icon,
			exchange_icon,
			exclamation_circle_icon,
			exclamation_icon,
			expand_icon,
			external_link_square_icon,
			external_link_icon,
			eye_slash_icon,
			eye_icon,
			facebook_square_icon,
			facebook_icon,
			fast_backward_icon,
			fast_forward_icon,
			fax_icon,
			female_icon,
			fighter_jet_icon,
			file_code_o_icon,
			file_excel_o_icon,
			file_movie_o_icon,
			file_o_icon,
			file_pdf_o_icon,
			file_photo_o_icon,
			file_powerpoint_o_icon,
			file_sound_o_icon,
			file_text_o_icon,
			file_text_icon,
			file_word_o_icon,
			file_zip_o_icon,
			file_icon,
			film_icon,
			filter_icon,
			fire_extinguisher_icon,
			fire_icon,
			flag_checkered_icon,
			flag_o_icon,
			flag_icon,
			flash_icon,
			flask_icon,
			flickr_icon,
			folder_o_icon,
			folder_open_o_icon,
			folder_open_icon,
			folder_icon,
			/// <summary>
			/// Becomes font-awesome, while FontAwesome_icon two lines down keeps its capitals and
			/// becomes FontAwesome, so the two load different resource names.
			/// </summary>
			font_awesome_icon,
			font_icon,
			FontAwesome_icon,
			forward_icon,
			foursquare_icon,
			frown_o_icon,
			gamepad_icon,
			gbp_icon,
			ge_icon,
			gear_icon,
			gears_icon,
			gift_icon,
			git_square_icon,
			git_icon,
			github_alt_icon,
			github_square_icon,
			github_icon,
			gittip_icon,
			glass_icon,
			globe_icon,
			google_plus_square_icon,
			google_plus_icon,
			google_icon,
			group_icon,
			h_square_icon,
			hacker_news_icon,
			hand_o_down_icon,
			hand_o_left_icon,
			hand_o_right_icon,
			hand_o_up_icon,
			hdd_o_icon,
			header_icon,
			headphones_icon,
			heart_o_icon,
			heart_icon,
			history_icon,
			home_icon,
			hospital_o_icon,
			html5_icon,
			inbox_icon,
			indent_icon,
			info_circle_icon,
			info_icon,
			instagram_icon,
			institution_icon,
			italic_icon,
			joomla_icon,
			jsfiddle_icon,
			key_icon,
			keyboard_o_icon,
			language_icon,
			laptop_icon,
			leaf_icon,
			/// <summary>
			/// Gives the stem left196; digits pass through FixTag unchanged.
			/// </summary>
			left196_icon,
			legal_icon,
			lemon_o_icon,
			level_down_icon,
			level_up_icon,
			life_bouy_icon,
			lightbulb_o_icon,
			linkedin_square_icon,
			linkedin_icon,
			linux_icon,
			list_alt_icon,
			list_ol_icon,
			list_ul_icon,
			list_icon,
			location_arrow_icon,
			lock_icon,
			long_arrow_down_icon,
			long_arrow_left_icon,
			long_arrow_right_icon,
			long_arrow_up_icon,
			magic_icon,
			magnet_icon,
			mail_forward_icon,
			mail_reply_all_icon,
			mail_reply_icon,
			male_icon,
			map_marker_icon,
			maxcdn_icon,
			medkit_icon,
			meh_o_icon,
			microphone_slash_icon,
			microphone_icon,
			minus_circle_icon,
			minus_square_o_icon,
			minus_square_icon,
			minus_icon,
			mobile_phone_icon,
			money_icon,
			moon_o_icon,
			mortar_board_icon,
			music_icon,
			navicon_icon,
			openid_icon,
			pagelines_icon,
			paperclip_icon,
			paragraph_icon,
			paste_icon,
			pause_icon,
			paw_icon,
			pencil_square_icon,
			pencil_icon,
			phone_square_icon,
			phone_icon,
			photo_icon,
			pied_piper_alt_icon,
			pied_piper_square_icon,
			pinterest_square_icon,
			pinterest_icon,
			plane_icon,
			play_circle_o_icon,
			play_circle_icon,
			play_icon,
			plus_circle_icon,
			plus_square_o_icon,
			plus_square_icon,
			plus_icon,
			power_off_icon,
			print_icon,
			puzzle_piece_icon,
			qq_icon,
			qrcode_icon,
			question_circle_icon,
			question_icon,
			quote_left_icon,
			quote_right_icon,
			ra_icon,
			random_icon,
			recycle_icon,
			reddit_square_icon,
			reddit_icon,
			refresh_icon,
			renren_icon,
			retweet_icon,
			road_icon,
			rocket_icon,
			rotate_left_icon,
			rotate_right_icon,
			rss_square_icon,
			rss_icon,
			ruble_icon,
			rupee_icon,
			save_icon,
			search_minus_icon,
			search_plus_icon,
			search_icon,
			send_o_icon,
			send_icon,
			share_alt_square_icon,
			share_alt_icon,
			share_square_o_icon,
			share_square_icon,
			shield_icon,
			shopping_cart_icon,
			sign_in_icon,
			sign_out_icon,
			signal_icon,
			sitemap_icon,
			skype_icon,
			slack_icon,
			sliders_icon,
			smile_o_icon,
			sort_alpha_asc_icon,
			sort_alpha_desc_icon,
			sort_amount_asc_icon,
			sort_amount_desc_icon,
			sort_down_icon,
			sort_numeric_asc_icon,
			sort_numeric_desc_icon,
			sort_up_icon,
			soundcloud_icon,
			space_shuttle_icon,
			spinner_icon,
			spoon_icon,
			spotify_icon,
			square_o_icon,
			square_icon,
			stack_exchange_icon,
			stack_overflow_icon,
			star_half_empty_icon,
			star_half_icon,
			star_o_icon,
			star_icon,
			steam_square_icon,
			steam_icon,
			step_backward_icon,
			step_forward_icon,
			stethoscope_icon,
			stop_icon,
			strikethrough_icon,
			stumbleupon_circle_icon,
			stumbleupon_icon,
			subscript_icon,
			suitcase_icon,
			sun_o_icon,
			superscript_icon,
			table_icon,
			tablet_icon,
			tag_icon,
			tags_icon,
			tasks_icon,
			tencent_weibo_icon,
			terminal_icon,
			text_height_icon,
			text_width_icon,
			th_large_icon,
			th_list_icon,
			th_icon,
			thumb_tack_icon,
			thumbs_down_icon,
			thumbs_o_down_icon,
			thumbs_o_up_icon,
			thumbs_up_icon,
			ticket_icon,
			times_circle_o_icon,
			times_circle_icon,
			times_icon,
			tint_icon,
			toggle_down_icon,
			toggle_left_icon,
			toggle_right_icon,
			toggle_up_icon,
			trash_o_icon,
			tree_icon,
			trello_icon,
			trophy_icon,
			truck_icon,
			tumblr_square_icon,
			tumblr_icon,
			turkish_lira_icon,
			twitter_square_icon,
			twitter_icon,
			umbrella_icon,
			underline_icon,
			unlink_icon,
			unlock_alt_icon,
			unlock_icon,
			unsorted_icon,
			upload_icon,
			user_md_icon,
			user_icon,
			video_camera_icon,
			vimeo_square_icon,
			vine_icon,
			vk_icon,
			volume_down_icon,
			volume_off_icon,
			volume_up_icon,
			warning_icon,
			wechat_icon,
			weibo_icon,
			wheelchair_icon,
			windows_icon,
			won_icon,
			wordpress_icon,
			wrench_icon,
			xing_square_icon,
			xing_icon,
			yahoo_icon,
			youtube_play_icon,
			youtube_square_icon,
			youtube_icon,
		}

		#region Normal Methods
		/// <summary>
		/// Draws the icon at the given size with no color map and with SizeF.Empty as the scale
		/// factor, both passed straight to SvgConvertInternal.
		/// </summary>
		public static System.Drawing.Image GetIcon(AwesomeIcons tag, int size)
		{
			return GetIcon(tag, size, SizeF.Empty, null);
		}

		/// <summary>
		/// Builds a one-entry map whose find key is Color.Empty and whose value is the requested
		/// color; what Color.Empty matches is decided inside SvgConvertInternal.
		/// </summary>
		public static System.Drawing.Image GetIcon(AwesomeIcons tag, int size, Color color)
		{
			ColorMap map = new ColorMap();
			map.Add(Color.Empty, color);
			return GetIcon(tag, size, SizeF.Empty, map);
		}

		/// <summary>
		/// Builds the same one-entry map as the overload above, but forwards the caller's scaleSize
		/// in place of SizeF.Empty.
		/// </summary>
		public static System.Drawing.Image GetIcon(AwesomeIcons tag, int size, Color color, SizeF scaleSize)
		{
			ColorMap map = new ColorMap();
			map.Add(Color.Empty, color);
			return GetIcon(tag, size, scaleSize, map);
		}

		/// <summary>
		/// Replaces one specific color: colorFind1 is the key and colorReplace1 is its value.
		/// </summary>
		public static System.Drawing.Image GetIcon(AwesomeIcons tag, int size, Color colorFind1, Color colorReplace1)
		{
			ColorMap map = new ColorMap();
			map.Add(colorFind1, colorReplace1);
			return GetIcon(tag, size, SizeF.Empty, map);
		}

		/// <summary>
		/// Puts two find/replace pairs in one map. If colorFind1 equals colorFind2, Dictionary.Add
		/// throws ArgumentException here, before any resource is opened, and the exception reaches
		/// the caller because it is outside the try.
		/// </summary>
		public static System.Drawing.Image GetIcon(AwesomeIcons tag, int size, Color colorFind1, Color colorReplace1, Color colorFind2, Color colorReplace2)
		{
			ColorMap map = new ColorMap();
			map.Add(colorFind1, colorReplace1);
			map.Add(colorFind2, colorReplace2);
			return GetIcon(tag, size, SizeF.Empty, map);
		}
		#endregion

		/// <summary>
		/// Does the real work for every overload: map the name to a resource, parse it and draw it.
		/// size, scaleFactor and map are not checked here; they go unchanged to SvgConvertInternal,
		/// and map may be null.
		/// </summary>
		public static System.Drawing.Image GetIcon(AwesomeIcons tag, int size,
			SizeF scaleFactor, ColorMap map)
		{
			string fixedTag = FixTag(tag.ToString());
			// For example, gear_icon gives IS.VectorIconProvider.FontAwesome.gear.svg, which must
			// match the embedded resource's manifest name.
			string name = "IS.VectorIconProvider.FontAwesome." + fixedTag + ".svg";
			// The lookup assembly is the one defining this class, so the .svg files have to be
			// embedded in the same project.
			System.Reflection.Assembly a = System.Reflection.Assembly.GetAssembly(typeof(FontAwesome));
			Stream s = null;
			try
			{
				s = a.GetManifestResourceStream(name);
				// GetManifestResourceStream returns null rather than throwing when no resource has
				// that name; returning here still runs the finally block, which sees s as null.
				if (s == null)
					return null;

				// Parses the whole SVG from the stream now, so the stream can be closed in finally
				// once conversion returns.
				SvgDocument svgDocument = SvgDocument.Open<SvgDocument>(s);
				// The Image built by SvgConvertInternal is returned to the caller, who then owns
				// it.
				return SvgConvertInternal.GetIcon(svgDocument, size, scaleFactor, map);
			}
			catch (Exception)
			{
			}
			finally
			{
				// Runs on every exit: after a successful return, after the null-resource return
				// and after a caught exception.
				if (s != null)
				{
					s.Dispose();
					s = null;
				}
			}
			// Reached only when the try threw. The empty catch above swallows the exception, so a
			// parse or drawing failure looks the same to the caller as a missing resource.
			return null;
		}
	}
}
