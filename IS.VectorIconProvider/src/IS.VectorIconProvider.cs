/*
 * Keeps a string-keyed cache of images that can be saved to an XML file as base64 entries stamped
 * with a version, and renders Ionicons SVG icons embedded as assembly resources into images.
 * IconProvider loads the file at construction when it exists. It serves copies from its
 * FastImageList or builds missing images through a caller-supplied factory, and writes the cache
 * back when disposed if it changed and FailOver is off. Loading and saving share one lazily built
 * XmlSerializer for GuiIconList, and loading drops entries older than the provider's Version.
 * Ionicons maps an enum member to a resource name, parses the SVG and passes it with size, scale
 * and a color map to SvgConvertInternal.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;

namespace IS.VectorIconProvider
{
	using IS.Foundation;
	using IS.VectorIconProvider.Stuff;
	using Svg;

	/// <summary>
	/// Failures during the constructor's load, the dispose-time save or GetOrCreateImage are not
	/// thrown; they are OR-ed into Result as flags, so a caller checks Result to learn what went
	/// wrong. SaveToFile and LoadFromFile called directly let exceptions reach the caller.
	/// </summary>
	public class IconProvider : DisposableObject
	{
		/// <summary>
		/// Built on first use by CreateGuiIconListXmlSerializer and reused by every later save and
		/// load on this instance.
		/// </summary>
		private XmlSerializer m_GuiIconListXmlSerializer;

		#region ctor & dtor

		public IconProvider()
			:this("", new Version(1,0,0,0), false)
		{

		}
		/// <summary>
		/// The list is created before the load attempt so the instance is usable even when the file
		/// is missing or unreadable. A failed load leaves the list empty, because LoadFromFile
		/// clears it before opening the file.
		/// </summary>
		public IconProvider(string filename, Version version, bool failover)
		{
			Filename = filename;
			Version = version;
			FailOver = failover;

			ImageList = new FastImageList(false);
			// Modified starts false so an unchanged provider does not rewrite its file on dispose;
			// LoadFromFile never sets it, so loading alone never causes a save.
			Modified = false;
			Result = IconProviderResults.Unknown;

			try
			{
				// Loading happens only when a path is given and the file exists; otherwise Result
				// stays Unknown and the cache starts empty.
				if (filename.IsNullOrEmpty() == false && Foundation.Strings.FileExists(filename) == true)
					LoadFromFile(filename);
			}
			catch(Exception e)
			{
				// Any load error, such as malformed XML or an unreadable file, is recorded here
				// instead of escaping the constructor.
				Result |= IconProviderResults.FailedToLoadFile;
			}
		}	// ctor

		/// <summary>
		/// Writes the cache back to Filename when it changed since the last load or save; with
		/// FailOver set, changes are never persisted. A write failure is recorded in Result, and
		/// base cleanup still runs afterwards.
		/// </summary>
		protected override void CleanupManagedResources()
		{
			if (Modified == true && FailOver == false)
			{
				try
				{
					SaveToFile(Filename);
				}
				catch (Exception e)
				{
					Result |= IconProviderResults.FailedToWriteFile;
				}
			}
			base.CleanupManagedResources();
		}	// CleanupManagedResources

		#endregion
		#region public properties

		/// <summary>
		/// Minimum icon version accepted by LoadFromFile, and the version string stamped on every
		/// entry by SaveToFile.
		/// </summary>
		public Version Version { get; set; }
		[XmlIgnore]
		public string Filename { get; set; }
		[XmlIgnore]
		public FastImageList ImageList { get; set; }
		/// <summary>
		/// Set by GetOrCreateImage on a cache miss and by AddOrReplaceImage; cleared by SaveToFile.
		/// </summary>
		[XmlIgnore]
		public bool Modified { get; internal set; }
		/// <summary>
		/// When true, GetOrCreateImage never reads from the cache and dispose never saves, so every
		/// request rebuilds its image through the factory.
		/// </summary>
		[XmlIgnore]
		public bool FailOver { get; internal set; }

		public IconProviderResults Result { get; internal set; }
		/// <summary>
		/// TotalCount is the number of entries in the last loaded file, DiscardedCount how many of
		/// those failed the version check, and NotFoundCount the cache misses since the last load;
		/// LoadFromFile resets all three to zero.
		/// </summary>
		public int TotalCount { get; internal set; }
		public int DiscardedCount { get; internal set; }
		public int NotFoundCount { get; internal set; }

		#endregion
		#region private methods

		/// <summary>
		/// Lazily creates the serializer from an explicit reflection type mapping of GuiIconList
		/// with no overrides and no default namespace, then caches it in
		/// m_GuiIconListXmlSerializer.
		/// </summary>
		private XmlSerializer CreateGuiIconListXmlSerializer()
		{
			if (m_GuiIconListXmlSerializer != null)
				return m_GuiIconListXmlSerializer;

			XmlReflectionImporter xmlReflectionImporter = new XmlReflectionImporter();
			XmlTypeMapping xmlTypeMapping = xmlReflectionImporter.ImportTypeMapping(typeof(GuiIconList), null, null);
			m_GuiIconListXmlSerializer = new XmlSerializer(xmlTypeMapping);
			return m_GuiIconListXmlSerializer;
		}	// CreateGuiIconListXmlSerializer

		#endregion
		#region API

		/// <summary>
		/// Returns a copy from the cache when FailOver is off and the key is present. Otherwise it
		/// calls the factory, stores the result under key and returns a copy of it. If the factory
		/// or the copy throws, Result gains FailedToCreateImage and null is returned, with
		/// NotFoundCount already incremented.
		/// </summary>
		public System.Drawing.Image GetOrCreateImage(string key, Func<Image> CreateImageFunc)
		{
			try
			{
				if (FailOver == false)
				{
					if (ContainsImage(key) == true)
						return new Bitmap(ImageList[key]); // we need copy the image - IconProvider can share icons bettween ImgLst/Btn
				}

				// it doesn't matter if FailOver or not, we want count not founded even in failed
				NotFoundCount++;

				// Reached on a miss or whenever FailOver is set. The factory's result is stored
				// even in FailOver mode, though this method then never reads it back from the
				// cache.
				Image img = CreateImageFunc.Invoke();
				// The created instance is kept in the cache and a copy is handed back, as on a
				// cache hit, so a caller that disposes it leaves the cached entry intact.
				ImageList.AddImage(key, img);
				Modified = true;

				return new Bitmap(img);
			}
			catch(Exception e)
			{
				Result |= IconProviderResults.FailedToCreateImage;
				return null;
			}
		}	// GetOrCreateImage

		/// <summary>
		/// Every entry is written with the provider's current Version, not the version it was
		/// loaded with, so after a save all entries pass the version check of a provider with the
		/// same Version. FileMode.Create overwrites an existing file. Exceptions from encoding or
		/// writing propagate to the caller.
		/// </summary>
		public void SaveToFile(string filename)
		{
			FileStream fileStream = null;
			var xmlSerializer = CreateGuiIconListXmlSerializer();

			GuiIconList guiIconList = new GuiIconList();

			try
			{
				ImageList.Images.Select(kv => new GuiIcon(kv.Key, Version.ToString(), Base64Image.ToBase64(kv.Value, Base64FormattingOptions.None))).ForEach(g => { guiIconList.Add(g); });

				fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None);
				xmlSerializer.Serialize(fileStream, guiIconList);

				// Flush(true) also pushes the operating system's buffers to disk before the stream
				// is closed.
				fileStream.Flush(true);
				fileStream.Close();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Dispose();
					fileStream = null;
				}
				// Modified is cleared even when the write threw, so a save that failed is not
				// attempted again at dispose.
				Modified = false;
			}
		}	// SaveToFile

		/// <summary>
		/// Replaces the cache with the file's contents. Filename is updated and the cache cleared
		/// before the file is opened, so a failed load leaves an empty cache and Filename pointing
		/// at the new path.
		/// </summary>
		public void LoadFromFile(string filename)
		{
			Filename = filename;

			FileStream fileStream = null;
			var xmlSerializer = CreateGuiIconListXmlSerializer();
			GuiIconList guiIconList = null;

			TotalCount = 0;
			DiscardedCount = 0;
			NotFoundCount = 0;

			if (ImageList == null)
				ImageList = new FastImageList(false);
			else
				ImageList.Clear();

			try
			{
				fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
				guiIconList = xmlSerializer.Deserialize(fileStream) as GuiIconList;
				// A file with no entries, or whose root does not deserialize as a GuiIconList,
				// ends the load here with TotalCount 0 and an empty cache; the finally block still
				// disposes the stream.
				if (guiIconList.IsNullOrEmpty()) return;		// it's empty

				TotalCount = guiIconList.Count;
				foreach (GuiIcon guiIcon in guiIconList)
				{
					Version vsnIcon;

					if (Version.TryParse(guiIcon.Version, out vsnIcon) && vsnIcon >= Version)
						ImageList.AddOrReplaceImage(guiIcon.Key, Base64Image.FromString(guiIcon.ImageData));
					else
						DiscardedCount++;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Dispose();
					fileStream = null;
				}
			}
		}	// LoadFromFile

		/// <summary>
		/// Looks up key in the list without touching the counters or Modified.
		/// </summary>
		public bool ContainsImage(string key)
		{
			return ImageList.ContainsKey(key);
		}	// ContainsImage

		/// <summary>
		/// Returns whatever the list's indexer yields for key, with no copy made here, unlike
		/// GetOrCreateImage.
		/// </summary>
		public Image GetImage(string key)
		{
			return ImageList[key];
		}	// GetImage

		/// <summary>
		/// Marks the cache as changed so the next dispose writes it out, unless FailOver is set.
		/// </summary>
		public void AddOrReplaceImage(string key, Image image)
		{
			ImageList.AddOrReplaceImage(key, image);
			Modified = true;
		}	// AddOrReplaceImage

		#endregion
	}
}

namespace IS.VectorIconProvider
{
	using IS.Foundation;
	using IS.VectorIconProvider.Stuff;
	using Svg;

	/// <summary>
	/// Renders embedded Ionicons SVG resources to images. Every overload funnels into the GetIcon
	/// taking a scale and a ColorMap, which returns null instead of throwing when the resource is
	/// missing or cannot be parsed or rendered.
	/// </summary>
	public static class Ionicons
	{
		/// <summary>
		/// Turns an enum member name into a resource base name by cutting off everything from the
		/// last underscore and turning the remaining underscores into hyphens. For example,
		/// android_arrow_down_left_icon becomes android-arrow-down-left. The name must contain an
		/// underscore, otherwise LastIndexOf gives -1 and Substring throws; every member of
		/// IoniconsIcons ends in _icon.
		/// </summary>
		private static string FixTag(string tag)
		{
			tag = tag.Substring(0, tag.LastIndexOf('_'));
			return tag.Replace('_', '-');
		}	// FixTag

		/// <summary>
		/// Each member name, after FixTag, must match an SVG resource under
		/// IS.VectorIconProvider.ionicons; a member without a matching resource makes GetIcon
		/// return null. Renaming a member therefore changes which resource it loads.
		/// </summary>
		public enum IoniconsIcons
		{
			alert_circled_icon,
			alert_icon,
			android_add_contact_icon,
			android_add_icon,
			android_alarm_icon,
			android_archive_icon,
			android_arrow_back_icon,
			android_arrow_down_left_icon,
			android_arrow_down_right_icon,
			android_arrow_forward_icon,
			android_arrow_up_left_icon,
			android_arrow_up_right_icon,
			android_battery_icon,
			android_book_icon,
			android_calendar_icon,
			android_call_icon,
			android_camera_icon,
			android_chat_icon,
			android_checkmark_icon,
			android_clock_icon,
			android_close_icon,
			android_contact_icon,
			android_contacts_icon,
			android_data_icon,
			android_developer_icon,
			android_display_icon,
			android_download_icon,
			android_drawer_icon,
			android_dropdown_icon,
			android_earth_icon,
			android_folder_icon,
			android_forums_icon,
			android_friends_icon,
			android_hand_icon,
			android_image_icon,
			android_inbox_icon,
			android_information_icon,
			android_keypad_icon,
			android_lightbulb_icon,
			android_locate_icon,
			android_location_icon,
			android_mail_icon,
			android_microphone_icon,
			android_mixer_icon,
			android_more_icon,
			android_note_icon,
			android_playstore_icon,
			android_printer_icon,
			android_promotion_icon,
			android_reminder_icon,
			android_remove_icon,
			android_search_icon,
			android_send_icon,
			android_settings_icon,
			android_share_icon,
			android_social_user_icon,
			android_social_icon,
			android_sort_icon,
			android_stair_drawer_icon,
			android_star_icon,
			android_stopwatch_icon,
			android_storage_icon,
			android_system_back_icon,
			android_system_home_icon,
			android_system_windows_icon,
			android_timer_icon,
			android_trash_icon,
			android_user_menu_icon,
			android_volume_icon,
			android_wifi_icon,
			aperture_icon,
			archive_icon,
			arrow_down_a_icon,
			arrow_down_b_icon,
			arrow_down_c_icon,
			arrow_expand_icon,
			arrow_graph_down_left_icon,
			arrow_graph_down_right_icon,
			arrow_graph_up_left_icon,
			arrow_graph_up_right_icon,
			arrow_left_a_icon,
			arrow_left_b_icon,
			arrow_left_c_icon,
			arrow_move_icon,
			arrow_resize_icon,
			arrow_return_left_icon,
			arrow_return_right_icon,
			arrow_right_a_icon,
			arrow_right_b_icon,
			arrow_right_c_icon,
			arrow_shrink_icon,
			arrow_swap_icon,
			arrow_up_a_icon,
			arrow_up_b_icon,
			arrow_up_c_icon,
			asterisk_icon,
			at_icon,
			bag_icon,
			battery_charging_icon,
			battery_empty_icon,
			battery_full_icon,
			battery_half_icon,
			battery_low_icon,
			beaker_icon,
			beer_icon,
			bluetooth_icon,
			bonfire_icon,
			bookmark_icon,
			briefcase_icon,
			bug_icon,
			calculator_icon,
			calendar_icon,
			camera_icon,
			card_icon,
			cash_icon,
			chatbox_working_icon,
			chatbox_icon,
			chatboxes_icon,
			chatbubble_working_icon,
			chatbubble_icon,
			chatbubbles_icon,
			checkmark_circled_icon,
			checkmark_round_icon,
			checkmark_icon,
			chevron_down_icon,
			chevron_left_icon,
			chevron_right_icon,
			chevron_up_icon,
			clipboard_icon,
			clock_icon,
			close_circled_icon,
			close_round_icon,
			close_icon,
			closed_captioning_icon,
			cloud_icon,
			code_download_icon,
			code_working_icon,
			code_icon,
			coffee_icon,
			compass_icon,
			compose_icon,
			connection_bars_icon,
			contrast_icon,
			cube_icon,
			disc_icon,
			document_text_icon,
			document_icon,
			drag_icon,
			earth_icon,
			edit_icon,
			egg_icon,
			eject_icon,
			email_icon,
			eye_disabled_icon,
			eye_icon,
			female_icon,
			filing_icon,
			film_marker_icon,
			fireball_icon,
			flag_icon,
			flame_icon,
			flash_off_icon,
			flash_icon,
			flask_icon,
			folder_icon,
			fork_repo_icon,
			fork_icon,
			forward_icon,
			funnel_icon,
			game_controller_a_icon,
			game_controller_b_icon,
			gear_a_icon,
			gear_b_icon,
			grid_icon,
			hammer_icon,
			happy_icon,
			headphone_icon,
			heart_broken_icon,
			heart_icon,
			help_buoy_icon,
			help_circled_icon,
			help_icon,
			home_icon,
			icecream_icon,
			icon_social_google_plus_outline_icon,
			icon_social_google_plus_icon,
			image_icon,
			images_icon,
			information_circled_icon,
			information_icon,
			ionic_icon,
			ios7_alarm_outline_icon,
			ios7_alarm_icon,
			ios7_albums_outline_icon,
			ios7_albums_icon,
			ios7_americanfootball_outline_icon,
			ios7_americanfootball_icon,
			ios7_analytics_outline_icon,
			ios7_analytics_icon,
			ios7_arrow_back_icon,
			ios7_arrow_down_icon,
			ios7_arrow_forward_icon,
			ios7_arrow_left_icon,
			ios7_arrow_right_icon,
			ios7_arrow_thin_down_icon,
			ios7_arrow_thin_left_icon,
			ios7_arrow_thin_right_icon,
			ios7_arrow_thin_up_icon,
			ios7_arrow_up_icon,
			ios7_at_outline_icon,
			ios7_at_icon,
			ios7_barcode_outline_icon,
			ios7_barcode_icon,
			ios7_baseball_outline_icon,
			ios7_baseball_icon,
			ios7_basketball_outline_icon,
			ios7_basketball_icon,
			ios7_bell_outline_icon,
			ios7_bell_icon,
			ios7_bolt_outline_icon,
			ios7_bolt_icon,
			ios7_bookmarks_outline_icon,
			ios7_bookmarks_icon,
			ios7_box_outline_icon,
			ios7_box_icon,
			ios7_briefcase_outline_icon,
			ios7_briefcase_icon,
			ios7_browsers_outline_icon,
			ios7_browsers_icon,
			ios7_calculator_outline_icon,
			ios7_calculator_icon,
			ios7_calendar_outline_icon,
			ios7_calendar_icon,
			ios7_camera_outline_icon,
			ios7_camera_icon,
			ios7_cart_outline_icon,
			ios7_cart_icon,
			ios7_chatboxes_outline_icon,
			ios7_chatboxes_icon,
			ios7_chatbubble_outline_icon,
			ios7_chatbubble_icon,
			ios7_checkmark_empty_icon,
			ios7_checkmark_outline_icon,
			ios7_checkmark_icon,
			ios7_circle_filled_icon,
			ios7_circle_outline_icon,
			ios7_clock_outline_icon,
			ios7_clock_icon,
			ios7_close_empty_icon,
			ios7_close_outline_icon,
			ios7_close_icon,
			ios7_cloud_download_outline_icon,
			ios7_cloud_download_icon,
			ios7_cloud_outline_icon,
			ios7_cloud_upload_outline_icon,
			ios7_cloud_upload_icon,
			ios7_cloud_icon,
			ios7_cloudy_night_outline_icon,
			ios7_cloudy_night_icon,
			ios7_cloudy_outline_icon,
			ios7_cloudy_icon,
			ios7_cog_outline_icon,
			ios7_cog_icon,
			ios7_compose_outline_icon,
			ios7_compose_icon,
			ios7_contact_outline_icon,
			ios7_contact_icon,
			ios7_copy_outline_icon,
			ios7_copy_icon,
			ios7_download_outline_icon,
			ios7_download_icon,
			ios7_drag_icon,
			ios7_email_outline_icon,
			ios7_email_icon,
			ios7_expand_icon,
			ios7_eye_outline_icon,
			ios7_eye_icon,
			ios7_fastforward_outline_icon,
			ios7_fastforward_icon,
			ios7_filing_outline_icon,
			ios7_filing_icon,
			ios7_film_outline_icon,
			ios7_film_icon,
			ios7_flag_outline_icon,
			ios7_flag_icon,
			ios7_folder_outline_icon,
			ios7_folder_icon,
			ios7_football_outline_icon,
			ios7_football_icon,
			ios7_gear_outline_icon,
			ios7_gear_icon,
			ios7_glasses_outline_icon,
			ios7_glasses_icon,
			ios7_heart_outline_icon,
			ios7_heart_icon,
			ios7_help_empty_icon,
			ios7_help_outline_icon,
			ios7_help_icon,
			ios7_home_outline_icon,
			ios7_home_icon,
			ios7_infinite_outline_icon,
			ios7_infinite_icon,
			ios7_information_empty_icon,
			ios7_information_outline_icon,
			ios7_information_icon,
			ios7_ionic_outline_icon,
			ios7_keypad_outline_icon,
			ios7_keypad_icon,
			ios7_lightbulb_outline_icon,
			ios7_lightbulb_icon,
			ios7_location_outline_icon,
			ios7_location_icon,
			ios7_locked_outline_icon,
			ios7_locked_icon,
			ios7_loop_strong_icon,
			ios7_loop_icon,
			ios7_medkit_outline_icon,
			ios7_medkit_icon,
			ios7_mic_off_icon,
			ios7_mic_outline_icon,
			ios7_mic_icon,
			ios7_minus_empty_icon,
			ios7_minus_outline_icon,
			ios7_minus_icon,
			ios7_monitor_outline_icon,
			ios7_monitor_icon,
			ios7_moon_outline_icon,
			ios7_moon_icon,
			ios7_more_outline_icon,
			ios7_more_icon,
			ios7_musical_note_icon,
			ios7_musical_notes_icon,
			ios7_navigate_outline_icon,
			ios7_navigate_icon,
			ios7_paper_outline_icon,
			ios7_paper_icon,
			ios7_paperplane_outline_icon,
			ios7_paperplane_icon,
			ios7_partlysunny_outline_icon,
			ios7_partlysunny_icon,
			ios7_pause_outline_icon,
			ios7_pause_icon,
			ios7_paw_outline_icon,
			ios7_paw_icon,
			ios7_people_outline_icon,
			ios7_people_icon,
			ios7_person_outline_icon,
			ios7_person_icon,
			ios7_personadd_outline_icon,
			ios7_personadd_icon,
			ios7_photos_outline_icon,
			ios7_photos_icon,
			ios7_pie_outline_icon,
			ios7_pie_icon,
			ios7_play_outline_icon,
			ios7_play_icon,
			ios7_plus_empty_icon,
			ios7_plus_outline_icon,
			ios7_plus_icon,
			ios7_pricetag_outline_icon,
			ios7_pricetag_icon,
			ios7_pricetags_outline_icon,
			ios7_pricetags_icon,
			ios7_printer_outline_icon,
			ios7_printer_icon,
			ios7_pulse_strong_icon,
			ios7_pulse_icon,
			ios7_rainy_outline_icon,
			ios7_rainy_icon,
			ios7_recording_outline_icon,
			ios7_recording_icon,
			ios7_redo_outline_icon,
			ios7_redo_icon,
			ios7_refresh_empty_icon,
			ios7_refresh_outline_icon,
			ios7_refresh_icon,
			ios7_reload_icon,
			ios7_reverse_camera_outline_icon,
			ios7_reverse_camera_icon,
			ios7_rewind_outline_icon,
			ios7_rewind_icon,
			ios7_search_strong_icon,
			ios7_search_icon,
			ios7_settings_strong_icon,
			ios7_settings_icon,
			ios7_shrink_icon,
			ios7_skipbackward_outline_icon,
			ios7_skipbackward_icon,
			ios7_skipforward_outline_icon,
			ios7_skipforward_icon,
			ios7_snowy_icon,
			ios7_speedometer_outline_icon,
			ios7_speedometer_icon,
			ios7_star_half_icon,
			ios7_star_outline_icon,
			ios7_star_icon,
			ios7_stopwatch_outline_icon,
			ios7_stopwatch_icon,
			ios7_sunny_outline_icon,
			ios7_sunny_icon,
			ios7_telephone_outline_icon,
			ios7_telephone_icon,
			ios7_tennisball_outline_icon,
			ios7_tennisball_icon,
			ios7_thunderstorm_outline_icon,
			ios7_thunderstorm_icon,
			ios7_time_outline_icon,
			ios7_time_icon,
			ios7_timer_outline_icon,
			ios7_timer_icon,
			ios7_toggle_outline_icon,
			ios7_toggle_icon,
			ios7_trash_outline_icon,
			ios7_trash_icon,
			ios7_undo_outline_icon,
			ios7_undo_icon,
			ios7_unlocked_outline_icon,
			ios7_unlocked_icon,
			ios7_upload_outline_icon,
			ios7_upload_icon,
			ios7_videocam_outline_icon,
			ios7_videocam_icon,
			ios7_volume_high_icon,
			ios7_volume_low_icon,
			ios7_wineglass_outline_icon,
			ios7_wineglass_icon,
			ios7_world_outline_icon,
			ios7_world_icon,
			ipad_icon,
			iphone_icon,
			ipod_icon,
			jet_icon,
			key_icon,
			knife_icon,
			laptop_icon,
			leaf_icon,
			levels_icon,
			lightbulb_icon,
			link_icon,
			load_a_icon,
			load_b_icon,
			load_c_icon,
			load_d_icon,
			location_icon,
			locked_icon,
			log_in_icon,
			log_out_icon,
			loop_icon,
			magnet_icon,
			male_icon,
			man_icon,
			map_icon,
			medkit_icon,
			merge_icon,
			mic_a_icon,
			mic_b_icon,
			mic_c_icon,
			minus_circled_icon,
			minus_round_icon,
			minus_icon,
			model_s_icon,
			monitor_icon,
			more_icon,
			mouse_icon,
			music_note_icon,
			navicon_round_icon,
			navicon_icon,
			navigate_icon,
			network_icon,
			no_smoking_icon,
			nuclear_icon,
			outlet_icon,
			paper_airplane_icon,
			paperclip_icon,
			pause_icon,
			person_add_icon,
			person_stalker_icon,
			person_icon,
			pie_graph_icon,
			pin_icon,
			pinpoint_icon,
			pizza_icon,
			plane_icon,
			planet_icon,
			play_icon,
			playstation_icon,
			plus_circled_icon,
			plus_round_icon,
			plus_icon,
			podium_icon,
			pound_icon,
			power_icon,
			pricetag_icon,
			pricetags_icon,
			printer_icon,
			pull_request_icon,
			qr_scanner_icon,
			quote_icon,
			radio_waves_icon,
			record_icon,
			refresh_icon,
			reply_all_icon,
			reply_icon,
			ribbon_a_icon,
			ribbon_b_icon,
			sad_icon,
			scissors_icon,
			search_icon,
			settings_icon,
			share_icon,
			shuffle_icon,
			skip_backward_icon,
			skip_forward_icon,
			social_android_outline_icon,
			social_android_icon,
			social_apple_outline_icon,
			social_apple_icon,
			social_bitcoin_outline_icon,
			social_bitcoin_icon,
			social_buffer_outline_icon,
			social_buffer_icon,
			social_designernews_outline_icon,
			social_designernews_icon,
			social_dribbble_outline_icon,
			social_dribbble_icon,
			social_dropbox_outline_icon,
			social_dropbox_icon,
			social_facebook_outline_icon,
			social_facebook_icon,
			social_foursquare_outline_icon,
			social_foursquare_icon,
			social_freebsd_devil_icon,
			social_github_outline_icon,
			social_github_icon,
			social_google_outline_icon,
			social_google_icon,
			social_googleplus_outline_icon,
			social_googleplus_icon,
			social_hackernews_outline_icon,
			social_hackernews_icon,
			social_instagram_outline_icon,
			social_instagram_icon,
			social_linkedin_outline_icon,
			social_linkedin_icon,
			social_pinterest_outline_icon,
			social_pinterest_icon,
			social_reddit_outline_icon,
			social_reddit_icon,
			social_rss_outline_icon,
			social_rss_icon,
			social_skype_outline_icon,
			social_skype_icon,
			social_tumblr_outline_icon,
			social_tumblr_icon,
			social_tux_icon,
			social_twitter_outline_icon,
			social_twitter_icon,
			social_usd_outline_icon,
			social_usd_icon,
			social_vimeo_outline_icon,
			social_vimeo_icon,
			social_windows_outline_icon,
			social_windows_icon,
			social_wordpress_outline_icon,
			social_wordpress_icon,
			social_yahoo_outline_icon,
			social_yahoo_icon,
			social_youtube_outline_icon,
			social_youtube_icon,
			speakerphone_icon,
			speedometer_icon,
			spoon_icon,
			star_icon,
			stats_bars_icon,
			steam_icon,
			stop_icon,
			thermometer_icon,
			thumbsdown_icon,
			thumbsup_icon,
			toggle_filled_icon,
			toggle_icon,
			trash_a_icon,
			trash_b_icon,
			trophy_icon,
			umbrella_icon,
			university_icon,
			unlocked_icon,
			upload_icon,
			usb_icon,
			videocamera_icon,
			volume_high_icon,
			volume_low_icon,
			volume_medium_icon,
			volume_mute_icon,
			wand_icon,
			waterdrop_icon,
			wifi_icon,
			wineglass_icon,
			woman_icon,
			wrench_icon,
			xbox_icon,
		}

		/// <summary>
		/// Renders with no scaling and no color map, passing SizeF.Empty and null.
		/// </summary>
		public static System.Drawing.Image GetIcon(IoniconsIcons tag, int size)
		{
			return GetIcon(tag, size, SizeF.Empty, null);
		}	// GetIcon

		/// <summary>
		/// Single-color overloads key the map on Color.Empty rather than on a specific source
		/// color; how that entry is applied is decided inside SvgConvertInternal.
		/// </summary>
		public static System.Drawing.Image GetIcon(IoniconsIcons tag, int size, System.Drawing.Color color)
		{
			ColorMap map = new ColorMap();
			map.Add(System.Drawing.Color.Empty, color);

			return GetIcon(tag, size, SizeF.Empty, map);
		}	// GetIcon

		public static System.Drawing.Image GetIcon(IoniconsIcons tag, int size, System.Drawing.Color color, System.Drawing.SizeF scaleSize)
		{
			ColorMap map = new ColorMap();
			map.Add(System.Drawing.Color.Empty, color);

			return GetIcon(tag, size, scaleSize, map);
		}	// GetIcon

		/// <summary>
		/// Find/replace overloads put the given color pairs straight into the ColorMap and apply no
		/// scale.
		/// </summary>
		public static System.Drawing.Image GetIcon(IoniconsIcons tag, int size, System.Drawing.Color colorFind1, System.Drawing.Color colorReplace1)
		{
			ColorMap map = new ColorMap();
			map.Add(colorFind1, colorReplace1);

			return GetIcon(tag, size, SizeF.Empty, map);
		}	// GetIcon

		public static System.Drawing.Image GetIcon(IoniconsIcons tag, int size, System.Drawing.Color colorFind1, System.Drawing.Color colorReplace1, System.Drawing.Color colorFind2, System.Drawing.Color colorReplace2)
		{
			ColorMap map = new ColorMap();
			map.Add(colorFind1, colorReplace1);
			map.Add(colorFind2, colorReplace2);

			return GetIcon(tag, size, SizeF.Empty, map);
		}	// GetIcon

		/// <summary>
		/// Resolves the tag to a manifest resource name, for example ios7_alarm_outline_icon to
		/// IS.VectorIconProvider.ionicons.ios7-alarm-outline.svg. It opens that resource from the
		/// assembly that defines FontAwesome, parses it, and passes the document with size,
		/// scaleFactor and map to SvgConvertInternal.
		/// </summary>
		public static System.Drawing.Image GetIcon(IoniconsIcons tag, int size, System.Drawing.SizeF scaleFactor, ColorMap map)
		{
			var tagName = FixTag(tag.ToString());
			var svgResource = "IS.VectorIconProvider.ionicons." + tagName + ".svg";

			var assembly = Assembly.GetAssembly(typeof(FontAwesome));
			System.IO.Stream stream = null;
			try
			{
				stream = assembly.GetManifestResourceStream(svgResource);
				// A missing resource gives a null stream rather than an exception, and it is
				// reported to the caller as a null image.
				if (stream == null) return null;

				var svgDocument = Svg.SvgDocument.Open<SvgDocument>(stream);
				return SvgConvertInternal.GetIcon(svgDocument, size, scaleFactor, map);
			}
			catch (Exception e)
			{
			}
			finally
			{
				// Runs on every exit, including the successful return, so the resource stream is
				// closed once SvgConvertInternal has produced the image.
				if (stream != null)
				{
					stream.Dispose();
					stream = null;
				}
			}
			// Reached only when opening, parsing or rendering threw; the exception itself is
			// discarded.
			return null;
		}	// GetIcon
	}
}
