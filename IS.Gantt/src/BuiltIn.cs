/*
 * Loads the program's embedded icons into a dictionary keyed by an enum, and builds ImageLists
 * from chosen sets of them. BuiltInResourceProvider looks up one resource per enum member by that
 * member's name. The extension methods add icons to a 16x16, 32-bit ImageList in the order their
 * tag arrays list them, so each tag's array position is its image index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using IS.Foundation;

namespace IS.Gantt {
	/// <summary>
	/// An interface to easy access built in resources
	/// </summary>
	public static class BuiltIn {
		/// <summary>
		/// Reads the provider from Singleton&lt;...&gt;.Instance on each access instead of holding
		/// a reference of its own.
		/// </summary>
		public static BuiltInResourceProvider<BuiltInIcons, Icon> Icons => Singleton<BuiltInResourceProvider<BuiltInIcons, Icon>>.Instance;
		}

	/// <summary>
	/// Provider for built in .Net resources
	/// </summary>
	/// <typeparam name="TEnum">Enumerated datatype</typeparam>
	/// <typeparam name="TValue">Value datatype</typeparam>
	public class BuiltInResourceProvider<TEnum, TValue> {
		protected Dictionary<TEnum, TValue> m_Items;

		public TValue this[ TEnum tag ] {
			get {
				// Throws KeyNotFoundException for a tag that had no resource of that name when
				// Initialize ran.
				return m_Items[tag];
				}
			set {
				// Remove followed by Add replaces an existing entry, so setting a tag twice keeps
				// only the last value.
				if(m_Items.ContainsKey( tag )) {
					m_Items.Remove( tag );
					}
				m_Items.Add( tag, value );
				}
			}


		public BuiltInResourceProvider() {
			// Initialize is virtual and is called here, so an override runs before a derived
			// constructor's own body.
			Initialize();
			}

		public virtual void Initialize() {
			m_Items = new Dictionary<TEnum, TValue>();

			Enum.GetValues( typeof( TEnum ) ).Cast<TEnum>().ForEach( ( TEnum tag ) => {
				// The lookup key is the enum member's name, e.g. StatusRunning, in the resource
				// culture. Absent resources are skipped, while a resource of another type makes
				// the TValue cast throw.
				var obj = Gantt.Properties.Resources.ResourceManager.GetObject( tag.ToString(), Gantt.Properties.Resources.Culture );
				if(obj != null) {
					m_Items.Add( tag, (TValue)obj );
					}
			} );
			}

		}

	public static class BuiltInResourceProviderExtensions {
		public static ImageList CreateImageList( this BuiltInResourceProvider<BuiltInIcons, Icon> provider, BuiltInIcons[] tags ) {
			ImageList iml = new ImageList();
			iml.ImageSize = new Size( 16, 16 );
			iml.ColorDepth = ColorDepth.Depth32Bit;
			iml.TransparentColor = Color.Transparent;

            // Images are added in array order, so in CreateTaskStatesImageList Empty is index 0
            // and StatusApproval is index 6. A tag missing from the provider throws through the
            // indexer.
            tags.ForEach((BuiltInIcons tag) => {
				iml.Images.Add( provider[tag] );
				} );

			return iml;
			}
		public static ImageList CreateTaskStatesImageList( this BuiltInResourceProvider<BuiltInIcons, Icon> provider ) {
			return CreateImageList( provider, new BuiltInIcons[] {
				BuiltInIcons.Empty,
				BuiltInIcons.StatusRunning,
				BuiltInIcons.StatusWaiting,
				BuiltInIcons.StatusPaused,
				BuiltInIcons.StatusDone,
				BuiltInIcons.StatusCancelled,
				BuiltInIcons.StatusApproval
				} );
			}

		public static ImageList CreateFlagStatesImageList( this BuiltInResourceProvider<BuiltInIcons, Icon> provider ) {
			return CreateImageList( provider, new BuiltInIcons[] {
				BuiltInIcons.Empty,
				BuiltInIcons.Flag1,
				BuiltInIcons.Flag2,
				BuiltInIcons.Flag3,
				BuiltInIcons.Flag4
				} );
			}

		public static ImageList CreateProjectStatesImageList( this BuiltInResourceProvider<BuiltInIcons, Icon> provider ) {
			return CreateImageList( provider, new BuiltInIcons[] {
				BuiltInIcons.StatusPlanning,
				BuiltInIcons.StatusRunning,
				BuiltInIcons.StatusCancelled,
				BuiltInIcons.StatusDone
				} );
			}

		public static ImageList CreateProjectBaselineTypesImageList( this BuiltInResourceProvider<BuiltInIcons, Icon> provider ) {
			return CreateImageList( provider, new BuiltInIcons[] {
				BuiltInIcons.StatusDraft,
				BuiltInIcons.StatusPlanning,
				BuiltInIcons.StatusProjectStart,
				BuiltInIcons.StatusRunning
				} );
			}


		public static ImageList CreateTaskPrioritiesImageList( this BuiltInResourceProvider<BuiltInIcons, Icon> provider ) {
			return CreateImageList( provider, new BuiltInIcons[] {
				BuiltInIcons.PriorityHigh,
				BuiltInIcons.PriorityHigher,
				BuiltInIcons.PriorityNormal,
				BuiltInIcons.PriorityLower,
				BuiltInIcons.PriorityLow
				} );
			}

		}
	}
