/*
 * Holds a foreground style (text colour, font and content alignment) on top of FormatStyleBase,
 * and carries these three values through hashing, binary serialization, XML and data-contract
 * serialization, and copying. Setters raise property-change notifications only when a value
 * actually changes, and the style disposes the font it holds.
 */
namespace IS.Gantt
{
	using System;
	using System.Runtime.Serialization;
	using System.ComponentModel;
	using System.Security.Permissions;
	using System.Xml.Serialization;
	using System.Drawing;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;
	using IS.Foundation;

	[Serializable, JsonObject(MemberSerialization.OptIn)]
	[XmlInclude(typeof(FormatStyleBase))]
	[TypeConverter(typeof(ExpandableObjectConverter)), DataContract]
	public class ForegroundStyle : FormatStyleBase, ICloneable, ISerializable, INotifyPropertyChanged
	{
		#region members

		/// <summary>
		/// Both constructors below replace this initial value with SystemColors.ControlText.
		/// </summary>
		protected Color m_Color = Color.Black;
		/// <summary>
		/// The style owns this font: CleanupManagedResources and the Font setter dispose whatever
		/// is stored here.
		/// </summary>
		protected Font m_Font = new Font(FontFamily.GenericSansSerif, 9);
		protected ContentAlignment m_FontAlign = ContentAlignment.TopLeft;

		#endregion // members


		#region construction

		public ForegroundStyle()
		{
			m_Color = SystemColors.ControlText;
		}

		public ForegroundStyle(IModelContext context)
			: base(context)
		{
			m_Color = SystemColors.ControlText;
		}

		/// <summary>
		/// Folds colour, font and alignment into the base hash with CombineHash, so a change to any
		/// of the three changes the result.
		/// </summary>
		protected override int GetUnchangedHash()
		{
			int retval = base.GetUnchangedHash();

			retval = retval.CombineHash(m_Color.GetHashCode());
			retval = retval.CombineHash(m_Font.SafeHash());
			retval = retval.CombineHash(m_FontAlign.GetHashCode());

			return retval;
		}

		#endregion // construction

		#region static serialization

		#region ISerializable Members

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("Color", m_Color, typeof(Color));
			info.AddValue("Font", m_Font, typeof(Font));
			info.AddValue("FontAlign", m_FontAlign, typeof(ContentAlignment));
		}

		#endregion

		// The special constructor is used to deserialize values. 
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ForegroundStyle(SerializationInfo info, StreamingContext context) : base (info, context)
		{
			// Walks every stored entry rather than asking for each name, so a name absent from the
			// stream leaves the field default in place and unknown names are ignored.
			var entries = info.GetEnumerator();

			while (entries.MoveNext())
			{
				var entry = entries.Current;

				switch (entry.Name)
				{
					case "Color":
						m_Color = (Color)entry.Value;
						break;
					case "Font":
						// If the entry is not a Font, 'as' leaves the field null and the Font
						// getter later falls back to IconTitleFont.
						m_Font = entry.Value as Font;
						break;
					case "FontAlign":
						m_FontAlign = (ContentAlignment)entry.Value;
						break;
				}
			} // while

		}

		/// <summary>
		/// The base copies its state first; retval is then cast to ForegroundStyle, so the target
		/// must be this type or derived from it.
		/// </summary>
		public override object CopyTo(FoundationItem retval, IModelContext targetContext)
		{
			base.CopyTo(retval, targetContext);

			((ForegroundStyle)retval).m_Color = m_Color;

			try
			{
				// The font is cloned rather than shared because each style disposes its own font.
				// If cloning throws, the target keeps its previous font.
				if ((m_Font != null) && (((ForegroundStyle)retval).m_Font != m_Font))
					((ForegroundStyle)retval).m_Font = (Font)m_Font.Clone();
			}
			catch (Exception) { }

			((ForegroundStyle)retval).m_FontAlign = m_FontAlign;

			return retval;
		}

		protected override void CleanupManagedResources()
		{
			if (m_Font != null)
				m_Font.Dispose();

			base.CleanupManagedResources();
		}

		#endregion // static serialization

		#region ICloneable Members

		/// <summary>
		/// Builds an empty style in the target context and fills it through CopyTo.
		/// </summary>
		public override object Clone(IModelContext targetContext)
		{
			return this.CopyTo(new ForegroundStyle(targetContext), targetContext);
		}
		#endregion // ICloneable Members

		#region AppearanceInfo Properties

		[Category("Appearance"),
		DefaultValue(typeof(Color), "Black"),
		Description("Foreground Color with alpha"), 
		XmlIgnore, IgnoreDataMember
		]
		public Color Color
		{
			get { return m_Color; }
			set {
				if (m_Color != value)
				{
					m_Color = value;
					NotifyPropertyChanged("Color");
				}
			}
		}

		/// <summary>
		/// String form of Color used for XML and data contract, since Color itself is excluded from
		/// both; the setter goes through Color so the change notification still fires.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DataMember(Name = "Color"), XmlElement("Color"), Browsable(false), DefaultValue(typeof(string), "Black")]
		public string XmlColor
		{
			get
			{
				return XmlHelpers.SerializeColor(m_Color);
			}
			set
			{
				this.Color = XmlHelpers.DeserializeColor(value);
			}
		}

		[Category("Appearance"), 
		DefaultValue(typeof(Font), "Microsoft Sans Serif, 9pt"),
		Description("Font"), 
		XmlIgnore
		]
		public Font Font
		{
			get 
			{
				// Lazily substitutes IconTitleFont when no font is stored.
				if (m_Font == null)
					m_Font = SystemFonts.IconTitleFont;
				return m_Font; 
			}
			set
			{
				if (m_Font != value)
				{
					// The old font is disposed before replacement, so a font passed in becomes
					// owned by this style.
					if (m_Font != null)
						m_Font.Dispose();

					m_Font = value;

					if (m_Font == null)
						m_Font = SystemFonts.IconTitleFont;

					NotifyPropertyChanged("Font");

					// FontChanged follows the property notification and fires only when the
					// reference actually changes.
					if (FontChanged != null)
						FontChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler FontChanged;

		[EditorBrowsable(EditorBrowsableState.Never), XmlElement("Font"), DataMember(Name = "Font"), Browsable(false)]
		public XmlHelpers.XmlFont XmlFont
		{
			get 
			{
				// Reads through the Font getter, so a null field serializes as IconTitleFont
				// rather than null.
				return XmlHelpers.SerializeFont(this.Font);
			}
			set
			{
				this.Font = XmlHelpers.DeserializeFont(value);
			}
		}

		[Category("Appearance"),
		DefaultValue(ContentAlignment.TopLeft),
		Description("Font alignment"),
		DataMember,
		JsonConverter(typeof(StringEnumConverter))
		]
		public ContentAlignment FontAlign
		{
			get { return m_FontAlign; }
			set
			{
				if (m_FontAlign != value)
				{
					m_FontAlign = value;
					NotifyPropertyChanged("FontAlign");
				}
			}
		}

		#endregion
	}
}
