/*
 * A collection of format styles that stamps each inserted style with the collection's model
 * context and flags whether it is a default template. It can also fill itself with one preset
 * style per DefaultFormatStyles value. InsertItem is the path for inserted items: it rejects null,
 * makes sure template attributes exist, sets IsDefaultTemplate from the key, and warns about
 * missing template tags. AddDefaultFormatStyles creates each missing preset, colours it through
 * ApplyStyles and adds it, then resets the modified state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using IS.Foundation;

namespace IS.Gantt
{
	/// <summary>
	/// The XmlInclude and KnownType lists name the concrete style types so that XmlSerializer and
	/// DataContractSerializer can read and write the collection's items polymorphically; a new
	/// style subclass needs entries in both lists.
	/// </summary>
	[Serializable]
	[XmlInclude (typeof(FoundationItemCollection<FormatStyleBase>))]
	[KnownType (typeof(ForegroundStyle))]
	[TypeConverter (typeof(ExpandableObjectConverter))]
	[KnownType (typeof(FormatStyles.TemplateStyleAttributes))]
	[XmlInclude (typeof(BarFormatStyle))]
	[XmlInclude (typeof(BackgroundStyle))]
	[XmlInclude (typeof(BoxFormatStyle))]
	[XmlInclude (typeof(GlossyBackgroundStyle))]
	[XmlInclude (typeof(LineStyle))]
	[XmlInclude (typeof(GradientLineStyle))]
	[XmlInclude (typeof(ForegroundStyle))]
	[XmlInclude (typeof(FormatStyles.TemplateStyleAttributes))]
	[KnownType (typeof(BarFormatStyle))]
	[KnownType (typeof(BackgroundStyle))]
	[KnownType (typeof(BoxFormatStyle))]
	[KnownType (typeof(GlossyBackgroundStyle))]
	[KnownType (typeof(LineStyle))]
	[KnownType (typeof(GradientLineStyle))]
	public class FormatStyleProvider : FoundationItemCollection<FormatStyleBase>
	{

		private int maxDefaultItem = Enum.GetValues (typeof(DefaultFormatStyles)).Length;

		public FormatStyleProvider ()
		{

		}

		public FormatStyleProvider (IModelContext context, bool disposeItemsOnRemove) : base (context, disposeItemsOnRemove)
		{

		}

		protected override void InsertItem (int index, FormatStyleBase item)
		{
			if (item == null)
				throw new ArgumentNullException ();
			// The next statement dereferences TemplateAttributes, so SetTemplate(null) is called
			// here to supply attributes when they are missing.
			if (item.TemplateAttributes == null)
				item.SetTemplate (null);
			// True only when the key is longer than 30 characters and its first 30 are all '0' or
			// '-'. For example, "00000000-0000-0000-0000-000000000007" (36 characters) qualifies,
			// while a 30-character key of zeros fails the length test.
			item.TemplateAttributes.IsDefaultTemplate = !item.Key.IsNullOrEmpty () &&
			                                            item.Key.Length > 30 &&
			                                            !item.Key.Substring (0, 30).Any (c => c != '0' && c != '-');

			// A missing tag only logs a warning; the item is still inserted.
			if (item.FirstTemplateTag == null) {
				item.LogWarning ("{0} - {1} has empty Template-Tags", item.Key, item.GetType ().Name);
			}
			// The collection's context overrides whatever context the item carried before
			// insertion.
			item.ModelContext = ModelContext;
			base.InsertItem (index, item);
		}

		public virtual void AddDefaultFormatStyles ()
		{
			// Skip(1) leaves out the lowest-valued enum member, because Enum.GetValues returns
			// members sorted by value. Presets that already exist are left untouched, so calling
			// this method again adds only the missing ones.
			Enum.GetValues (typeof(DefaultFormatStyles))
			    .Cast<DefaultFormatStyles> ().Skip (1).ForEach (style => {
				if (this.ContainsStyle (style))
					return;
				FormatStyleBase fs = this.CreateFormatStyle (style).TagFormatStyle (style);
				ApplyStyles (fs, style);
				fs.TemplateAttributes.IsDefaultTemplate = true;
				this.AddStyle (fs, style);
			});
			// This runs after seeding, so adding the presets does not leave the collection marked
			// as modified.
			ResetModified ();
		}

		/// <summary>
		/// For each handled case, fs must have the matching concrete type: BarFormatStyle for the
		/// item styles, LineStyle for PathDimmingBorderStyle and BackgroundStyle for
		/// PathDimmingPercentBarStyle. Otherwise the `as` cast yields null. Unlisted values change
		/// no colours. The same instance is returned.
		/// </summary>
		public IFormatStyle ApplyStyles (IFormatStyle fs, DefaultFormatStyles style)
		{
			// An alpha of 180 out of 255 gives roughly 70% opacity for most bar fills.
			Byte alpha = 180;

			switch (style) {
			case DefaultFormatStyles.TaskItemDefaultStyle:
				(fs as BarFormatStyle).BackgroundStyle.Color = Color.FromArgb (alpha, Color.Blue);
				(fs as BarFormatStyle).BackgroundStyle.GlossGradient = true;
				(fs as BarFormatStyle).BackgroundStyle.GlossColor = Color.FromArgb (alpha, Color.White);
				(fs as BarFormatStyle).BorderStyle.Color = Color.FromArgb (210, Color.Blue);

				(fs as BarFormatStyle).PercentBarFillStyle.Color = Color.FromArgb (128, Color.DarkSlateBlue);
				(fs as BarFormatStyle).PercentBarFillStyle.ColorEffect = Color.FromArgb (255, Color.Blue);
				(fs as BarFormatStyle).PercentBarFillStyle.Hatch = true;
				(fs as BarFormatStyle).PercentBarFillStyle.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DarkVertical;
				break;

			case DefaultFormatStyles.GroupItemDefaultStyle:
				(fs as BarFormatStyle).BackgroundStyle.Color = Color.FromArgb (alpha, Color.DarkBlue);
				(fs as BarFormatStyle).BorderStyle.Color = Color.Black;
				(fs as BarFormatStyle).BorderStyle.LineWidth = 3;

				break;

			case DefaultFormatStyles.ResourceItemDefaultStyle:
				(fs as BarFormatStyle).BackgroundStyle.Color = Color.Blue;
				(fs as BarFormatStyle).BackgroundStyle.GlossGradient = false;
				(fs as BarFormatStyle).BorderStyle.Color = Color.Blue;
				break;

			case DefaultFormatStyles.BaselineItemDefaultStyle:
				(fs as BarFormatStyle).BackgroundStyle.Color = Color.FromArgb (alpha, Color.Black);
				(fs as BarFormatStyle).BackgroundStyle.GlossGradient = true;
				(fs as BarFormatStyle).BackgroundStyle.GlossColor = Color.FromArgb (alpha, Color.White);
				(fs as BarFormatStyle).BorderStyle.Color = Color.Blue;

				(fs as BarFormatStyle).PercentBarFillStyle.Color = Color.FromArgb (200, Color.Aqua);
				(fs as BarFormatStyle).PercentBarFillStyle.ColorEffect = Color.FromArgb (100, Color.Turquoise);
				(fs as BarFormatStyle).PercentBarFillStyle.Hatch = true;
				(fs as BarFormatStyle).PercentBarFillStyle.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DarkVertical;
				break;

			case DefaultFormatStyles.TaskItemAlienProjectStyle:
				// This case uses a lower alpha (96 of 255, about 38%) for its fills, so these bars
				// draw fainter than TaskItemDefaultStyle.
				Byte alphaAlien = 96;
				(fs as BarFormatStyle).BackgroundStyle.Color = Color.FromArgb (alphaAlien, Color.Silver);
				(fs as BarFormatStyle).BackgroundStyle.GlossBlendStyle = GradientBlendStyle.CustomBlend;
				(fs as BarFormatStyle).BackgroundStyle.GlossGradient = true;
				(fs as BarFormatStyle).BackgroundStyle.GlossColor = Color.FromArgb (alphaAlien, Color.Gray);
				(fs as BarFormatStyle).BorderStyle.Color = Color.FromArgb (alpha, Color.Gray);
				(fs as BarFormatStyle).ForegroundStyle.Color = SystemColors.GrayText;

				(fs as BarFormatStyle).PercentBarFillStyle.Color = Color.FromArgb (alphaAlien, Color.DarkSlateBlue);
				(fs as BarFormatStyle).PercentBarFillStyle.ColorEffect = Color.FromArgb (alphaAlien, Color.Blue);
				(fs as BarFormatStyle).PercentBarFillStyle.Hatch = true;
				(fs as BarFormatStyle).PercentBarFillStyle.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DarkVertical;
				break;

			case DefaultFormatStyles.PathDimmingBorderStyle:
				(fs as LineStyle).Color = Color.FromArgb (128, Color.Black);
				break;

			case DefaultFormatStyles.PathDimmingPercentBarStyle:
				(fs as BackgroundStyle).Color = Color.FromArgb (64, Color.DarkSlateBlue);
				(fs as BackgroundStyle).ColorEffect = Color.FromArgb (86, Color.DarkSlateBlue);
				(fs as BackgroundStyle).Hatch = true;
				(fs as BackgroundStyle).HatchStyle = System.Drawing.Drawing2D.HatchStyle.DarkVertical;
				break;
			}
			// SetDefault runs for every style, including those the switch left unchanged.
			fs.SetDefault ();
			return fs;
		}
	}
}
