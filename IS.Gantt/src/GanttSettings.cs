/*
 * Holds the display, logging, print and solver settings of a Gantt chart and makes them
 * persistable through both ISerializable binary serialization and XML. Most setters store a
 * changed value, mark the object Modified and, through SetModifiedAndInvalidate, ask the attached
 * controller to repaint unless item layout is suspended. Bar and row heights are kept twice: an
 * unscaled value that is persisted and a scaled value, derived from the control's scale factor,
 * that is used for drawing. After a load, FinalizeDeSerialization must run to attach the model
 * context and control, set up logging, migrate older settings and apply scaling. All the named
 * diagram styles are read from one shared format style provider.
 */
using System;

using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using System.Xml.Serialization;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Solver;
using IS.Foundation;
using System.Collections.Generic;
using System.Linq;
using IS.Gantt;
using System.Drawing.Design;
using System.Drawing;

namespace IS.Gantt
{
	#region  GanttSettings

	/// <summary>
	/// The XML serializer reaches the templates through FormatStyleTemplatesXML and the heights
	/// through the Unscaled properties, while the ISerializable pair below writes and reads named
	/// entries.
	/// </summary>
	[Serializable, XmlRoot("GanttSettings"), XmlType("GanttSettings"), DataContract, TypeConverter(typeof(ExpandableObjectConverter))]
	public class GanttSettings : FoundationItemTextProperties, ICloneable, ISerializable, INotifyPropertyChanged
	{
		/// <summary>
		/// Live chart control, never persisted; while set it supplies DiagramType and the scale
		/// factor used for the drawn heights.
		/// </summary>
		private GanttControl m_GanttControl;
		private GanttDataGrid m_GanttDataGridControl;
		private Boolean m_LoggingEnabled;
		/// <summary>
		/// These initializer values are repeated in the serialization constructor and in ResetNew,
		/// so a changed default has to be changed in all three places.
		/// </summary>
		private Foundation.LogLevels m_LogLevel = Foundation.LogLevels.Error;
		private Logging.LogTargets m_LogTarget;
		private GanttControl.DiagramTypes m_DiagramType;
		private GanttControl.ZoomLevels m_MaxZoomLevel = GanttControl.ZoomLevels.Minute;
		protected GanttControl.MouseWheelModes m_MouseWheelMode;
		/// <summary>
		/// Version the stored settings were written for; FinalizeDeSerialization treats null, 0.0
		/// or anything below 2.3 as old and migrates it.
		/// </summary>
		protected Version m_SettingsVersion; private int m_TaskRelationLineArrowWidth = 8;
		private byte m_BarOpacity = 220;
		private Boolean m_TodayLineVisible = true;
		private Boolean m_MinMaxLinesVisible = true;
		private Boolean m_PathDimming = true;
		protected Boolean m_GridLines;
		protected GanttControl.BarStyles m_BarStyle;
		protected NonWorkingTimeDisplayFlags m_NonWorkingTimeDisplay = NonWorkingTimeDisplayFlags.Default;
		protected Boolean m_ShowWeekHeader = true;
		protected Boolean m_ShowCriticalPath = true;
		protected GanttControl.TooltipDisplayOptions m_BarTooltips = GanttControl.TooltipDisplayOptions.TextAndDateAndDescription;
        protected GanttControl.ItemTextDisplayModes m_ItemTextDisplay = GanttControl.ItemTextDisplayModes.TextAndResources;
        /// <summary>
        /// Scaled heights used for drawing; the persisted values live in UnscaledBarHeight and
        /// UnscaledRowHeight, from which ApplyBarHeightScale and ApplyRowHeightScale derive these.
        /// </summary>
        protected Int32 m_BarHeight = 12;
		protected Int32 m_RowHeight = 22;
		protected Size m_PercentBarDeflate = new Size(2, 8);
		protected GanttControl.ResourceViewFilters m_ResourceViewFilter;
		protected Double m_ResourceBarColorTolerance = 0.1;
		private IconDisplayFlags m_IconFlags = IconDisplayFlags.DefaultIcons;
		/// <summary>
		/// Backing provider for every style getter below; those getters dereference it directly, so
		/// it has to be non-null when they are read.
		/// </summary>
		protected GanttDiagramFormatStyleProvider m_FormatStyleTemplates;

		public IGanttModelContext GanttModelContext
		{
			get { return ModelContext as IGanttModelContext; }
		}

        /// <summary>
        /// Null when there is no model context, no parent controller, or the parent is not a
        /// MainGanttControllerClass; SetModifiedAndInvalidate and IconFlags check for that before
        /// using it.
        /// </summary>
        public MainGanttControllerClass Controller
        {
            get
            {
                if (m_ModelContext == null || m_ModelContext.ParentController == null)
                    return null;
                else
                    return m_ModelContext.ParentController as MainGanttControllerClass;
            }
        }

		[Browsable(false), XmlIgnore]
		public GanttControl GanttControl
		{
			get { return m_GanttControl; }

			// Forwards the control to PrintSettings so printing uses the same chart; the public
			// constructors create PrintSettings in InitCtor before this can run.
			set
			{
				m_GanttControl = value;
				PrintSettings.GanttControl = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public GanttDataGrid GanttDataGridControl
		{
			get { return m_GanttDataGridControl; }

			set
			{
				m_GanttDataGridControl = value;
				PrintSettings.GanttDataGridControl = value;
			}
		}

		/// <summary>
		/// The three logging settings only mark the object Modified and never request a repaint;
		/// they are applied by Logging.SetupLogging in FinalizeDeSerialization.
		/// </summary>
		[DataMember]
		public Boolean LoggingEnabled
		{
			get { return m_LoggingEnabled; }

			set
			{
				if (m_LoggingEnabled != value)
				{
					m_LoggingEnabled = value;
					Modified = true;
				}
			}
		}

		[DataMember]
		public Foundation.LogLevels LogLevel
		{
			get { return m_LogLevel; }

			set
			{
				if (m_LogLevel != value)
				{
					m_LogLevel = value;
					Modified = true;
				}
			}
		}

		[DataMember]
		public Logging.LogTargets LogTarget
		{
			get { return m_LogTarget; }

			set
			{
				if (m_LogTarget != value)
				{
					m_LogTarget = value;
					Modified = true;
				}
			}
		}

		[DataMember]
		public GanttControl.ZoomLevels MaxZoomLevel
		{
			get { return m_MaxZoomLevel; }

			set
			{
				if (m_MaxZoomLevel != value)
				{
					m_MaxZoomLevel = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		/// <summary>
		/// XML view of the template provider. The setter builds a fresh provider only from a
		/// non-empty array, so a null or empty array leaves the current templates in place.
		/// </summary>
		[Browsable(false), XmlArray("FormatStyleTemplates"), XmlArrayItem("FormatStyle"), EditorBrowsable(EditorBrowsableState.Never)]
		public FormatStyleBase[] FormatStyleTemplatesXML
		{
			get { return FormatStyleTemplates.ToArray(); }
			set
			{
				if (value.IsNullOrEmpty() == false)
				{
					m_FormatStyleTemplates = new GanttDiagramFormatStyleProvider();
					value.ForEach(t => { m_FormatStyleTemplates.Add(t); });
				}
			}
		}

		[DataMember]
		public int TaskRelationLineArrowWidth
		{
			get { return m_TaskRelationLineArrowWidth; }

			set
			{
				if (m_TaskRelationLineArrowWidth != value)
				{
					m_TaskRelationLineArrowWidth = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		[DataMember]
		public Byte BarOpacity
		{
			get { return m_BarOpacity; }

			set
			{
				if (m_BarOpacity != value)
				{
					m_BarOpacity = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		/// <summary>
		/// While a control is attached its DiagramType takes precedence over the stored field. The
		/// setter only writes the field and does not mark Modified; FillMemberVariables copies the
		/// live value back into it.
		/// </summary>
		public GanttControl.DiagramTypes DiagramType
		{
			get
			{
				if (GanttControl != null)
				{
					return GanttControl.DiagramType;
				}
				return m_DiagramType;
			}

			set { m_DiagramType = value; }
		}

		public Boolean TodayLineVisible
		{
			get { return m_TodayLineVisible; }

			set
			{
				if (m_TodayLineVisible != value)
				{
					m_TodayLineVisible = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		/// <summary>
		/// Like the other style getters, this looks up a named entry in m_FormatStyleTemplates and
		/// returns null when the entry is missing or is of another style type.
		/// </summary>
		public LineStyle TodayLineStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.TodayLineStyle) as LineStyle; }
		}

		public Boolean MinMaxLinesVisible
		{
			get { return m_MinMaxLinesVisible; }

			set
			{
				if (m_MinMaxLinesVisible != value)
				{
					m_MinMaxLinesVisible = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		public LineStyle MinMaxLineStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.MinMaxLineStyle) as LineStyle; }
		}
		[DefaultValue(GanttControl.MouseWheelModes.Zoom)]
		public GanttControl.MouseWheelModes MouseWheelMode
		{
			get { return m_MouseWheelMode; }

			set
			{
				if (m_MouseWheelMode != value)
				{
					m_MouseWheelMode = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		[DefaultValue(true)]
		public Boolean PathDimming
		{
			get { return m_PathDimming; }

			set
			{
				if (m_PathDimming != value)
				{
					m_PathDimming = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		public BackgroundStyle WorkSpaceFormatStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.WorkSpaceFormatStyle) as BackgroundStyle; }
		}

		[DefaultValue(NonWorkingTimeDisplayFlags.Default)]
		public NonWorkingTimeDisplayFlags NonWorkingTimeDisplay
		{
			get { return m_NonWorkingTimeDisplay; }

			set
			{
				if (m_NonWorkingTimeDisplay != value)
				{
					m_NonWorkingTimeDisplay = value;
					SetModifiedAndInvalidate();
				}
			}
		}

        /// <summary>
        /// String form of m_SettingsVersion for XML. Text that Version.TryParse rejects leaves the
        /// field null: "2.3" gives version 2.3, while "abc" gives null.
        /// </summary>
        public string SettingsVersion
        {
            get { return m_SettingsVersion == null ? null : m_SettingsVersion.ToString(); }
            set
            {
                if (value.IsNullOrEmpty())
                    m_SettingsVersion = null;
                Version.TryParse(value, out m_SettingsVersion);
            }
        }

		public HeaderFormatStyle WeekendFormatStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.WeekendFormatStyle) as HeaderFormatStyle; }
		}

		public HeaderFormatStyle NonWorkingTimeFormatStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.NonWorkingTimeFormatStyle) as HeaderFormatStyle; }
		}

		[DataMember]
		public Boolean ShowWeekHeader
		{
			get { return m_ShowWeekHeader; }

			set
			{
				if (m_ShowWeekHeader != value)
				{
					m_ShowWeekHeader = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		[DataMember]
		public Boolean GridLines
		{
			get { return m_GridLines; }

			set
			{
				if (m_GridLines != value)
				{
					m_GridLines = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		public LineStyle GridLineStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.GridLineStyle) as LineStyle; }
		}

		[DataMember]
		public Boolean ShowCriticalPath
		{
			get { return m_ShowCriticalPath; }

			set
			{
				if (m_ShowCriticalPath != value)
				{
					m_ShowCriticalPath = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		public LineStyle CriticalPathLineStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.CriticalPathLineStyle) as LineStyle; }
		}

		public LineStyle RelationLineStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.RelationLineStyle) as LineStyle; }
		}

		public BoxForegroundFormatStyle DefaultMarkerStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.DefaultMarkerStyle) as BoxForegroundFormatStyle; }
		}

		public BoxForegroundFormatStyle AvailibleHardStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.AvailableHardStyle) as BoxForegroundFormatStyle; }
		}

		public BoxForegroundFormatStyle AvailibleSoftStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.AvailableSoftStyle) as BoxForegroundFormatStyle; }
		}

		public BoxForegroundFormatStyle UnavailableHardStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.UnavailableHardStyle) as BoxForegroundFormatStyle; }
		}

		public BoxForegroundFormatStyle UnavailableSoftStyle
		{
			get { return m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.UnavailableSoftStyle) as BoxForegroundFormatStyle; }
		}

		[DataMember]
		public GanttControl.TooltipDisplayOptions BarTooltips
		{
			get { return m_BarTooltips; }

			set
			{
				if (m_BarTooltips != value)
				{
					m_BarTooltips = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		[DataMember]
		public GanttControl.ItemTextDisplayModes ItemTextDisplay
		{
			get { return m_ItemTextDisplay; }

			set
			{
				if (m_ItemTextDisplay != value)
				{
					m_ItemTextDisplay = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		[DataMember]
		public GanttControl.BarStyles BarStyle
		{
			get { return m_BarStyle; }

			set
			{
				if (m_BarStyle != value)
				{
					m_BarStyle = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		/// <summary>
		/// Stored under the XML names BarHeight and RowHeight, so files keep the unscaled values
		/// and the drawn values are recomputed after loading.
		/// </summary>
		[XmlElement("BarHeight"), DataMember]
		public int UnscaledBarHeight { get; set; }

		[XmlElement("RowHeight"), DataMember]
		public int UnscaledRowHeight { get; set; }

		/// <summary>
		/// A change is detected against the unscaled value, which is then stored in both fields.
		/// Only with a control attached is m_BarHeight rescaled and the controller told. For
		/// example, setting 13 at scale 1.0 keeps 13 unscaled and 14 for drawing after the even
		/// rounding. Without a control the scaled field keeps the raw value until ApplyScaling
		/// runs.
		/// </summary>
		[XmlIgnore]
		public int BarHeight
		{
			get { return m_BarHeight; }

			set
			{
				var eventNeeded = false;
				if (UnscaledBarHeight != value)
				{
					eventNeeded = true;
					UnscaledBarHeight = value;
					m_BarHeight = value;
					SetModifiedAndInvalidate();
				}
				if (GanttControl != null)
				{
					ApplyBarHeightScale();
					// The event fires only on a real change, but the rescale above runs on every
					// assignment with a control, so reassigning the same height picks up the
					// current scale factor.
					if (eventNeeded) Controller.OnBarHeightChanged();
				}
			}
		}

		[XmlIgnore]
		public int RowHeight
		{
			get { return m_RowHeight; }

			set
			{
				// Same scheme as BarHeight: the unscaled value decides whether anything changed,
				// and OnRowHeightChanged fires only then.
				var eventNeeded = false;
				if (UnscaledRowHeight != value)
				{
					eventNeeded = true;
					UnscaledRowHeight = value;
					m_RowHeight = value;
					SetModifiedAndInvalidate();
				}
				if (GanttControl != null)
				{
					ApplyRowHeightScale();
					if (eventNeeded) Controller.OnRowHeightChanged();
				}
			}
		}

		[DataMember]
		public Size PercentBarDeflate
		{
			get { return m_PercentBarDeflate; }

			set
			{
				if (m_PercentBarDeflate != value)
				{
					m_PercentBarDeflate = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		[DataMember]
		public GanttControl.ResourceViewFilters ResourceViewFilter
		{
			get { return m_ResourceViewFilter; }

			set
			{
				if (m_ResourceViewFilter != value)
				{
					m_ResourceViewFilter = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		[DataMember]
		public Double ResourceBarColorTolerance
		{
			get { return m_ResourceBarColorTolerance; }

			set
			{
				if (m_ResourceBarColorTolerance != value)
				{
					m_ResourceBarColorTolerance = value;
					SetModifiedAndInvalidate();
				}
			}
		}

		/// <summary>
		/// On a change Modified is always set, but OnIconSettingsChanged and the repaint request
		/// happen only when a controller exists and item layout is not suspended.
		/// </summary>
		[DefaultValue(IconDisplayFlags.DefaultIcons)]
		public IconDisplayFlags IconFlags
		{
			get { return m_IconFlags; }

			set
			{
				if (m_IconFlags != value)
				{
					m_IconFlags = value;
					Modified = true;
					if (Controller != null && !Controller.SuspensionController.IsItemLayoutSuspended)
					{
						Controller.OnIconSettingsChanged();
						SetModifiedAndInvalidate();
					}
				}
			}
		}

        /// <summary>
        /// The setter is internal; replacing the provider marks Modified and requests a repaint,
        /// while assigning the same instance does nothing.
        /// </summary>
        [XmlIgnore]
        public GanttDiagramFormatStyleProvider FormatStyleTemplates
        {
            get { return m_FormatStyleTemplates; }
            internal set { if(m_FormatStyleTemplates != value) {
                    m_FormatStyleTemplates = value;
                    SetModifiedAndInvalidate();
                } }
        }


		public PrintProcessor PrintSettings { get; set; }

		public SolverSettings SolverSettings { get; set; }

		#region  Constructors

		public GanttSettings()
		{
			InitCtor();
		}

		/// <summary>
		/// Passes the context to the base, which lets Controller resolve; both public constructors
		/// share InitCtor.
		/// </summary>
		public GanttSettings(IModelContext context) : base(context)
		{
			InitCtor();
		}

		/// <summary>
		/// Used by the public constructors but not by the serialization constructor. Creates
		/// PrintSettings, SolverSettings and the template provider when missing, loads the default
		/// styles, copies the default scaled heights into the unscaled properties, and then lets
		/// ResetNew set every setting to its default and clear Modified.
		/// </summary>
		private void InitCtor()
		{
			m_Text = null;
			m_Description = null;
			if (PrintSettings == null)
			{
				// GanttControl is still null at this point, so the print processor starts without
				// a control and receives one later through the GanttControl setter.
				PrintSettings = new PrintProcessor(GanttControl);
			}
			if (SolverSettings == null)
			{
				SolverSettings = new SolverSettings();
			}
			if (m_FormatStyleTemplates == null)
			{
				m_FormatStyleTemplates = new GanttDiagramFormatStyleProvider();
			}
			m_FormatStyleTemplates.AddDefaultFormatStyles();
			UnscaledBarHeight = m_BarHeight;
			UnscaledRowHeight = m_RowHeight;
			ResetNew();
		}

		/// <summary>
		/// Modified is always set. The repaint request is skipped when no controller is reachable
		/// or item layout is suspended, which lets batches such as FinalizeDeSerialization avoid a
		/// repaint for each change.
		/// </summary>
		protected void SetModifiedAndInvalidate()
		{
			Modified = true;
			if (Controller != null && Controller.SuspensionController.IsItemLayoutSuspended == false)
				Controller.Invalidate();
		}

		#endregion

		#region  GetObjectData
		[EditorBrowsable(EditorBrowsableState.Advanced), SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
				// Read through the property, so an attached control's current diagram type is the
				// value that gets stored.
				info.AddValue("DiagramType", DiagramType, typeof(GanttControl.DiagramTypes));
				if (m_SettingsVersion != null)
				{
					info.AddValue("SettingsVersion", m_SettingsVersion.ToString());
				}

				info.AddValue("TodayLineVisible", TodayLineVisible);
				info.AddValue("MinMaxLinesVisible", MinMaxLinesVisible);
				info.AddValue("MouseWheelMode", MouseWheelMode, typeof(GanttControl.MouseWheelModes));
				info.AddValue("PathDimming", PathDimming);
				info.AddValue("NonWorkingTimeDisplay", NonWorkingTimeDisplay);
				info.AddValue("ShowWeekHeader", ShowWeekHeader);
				info.AddValue("GridLines", GridLines);
				info.AddValue("ShowCriticalPath", ShowCriticalPath);
				info.AddValue("BarTooltips", BarTooltips, typeof(GanttControl.TooltipDisplayOptions));
                info.AddValue("ItemTextDisplay", ItemTextDisplay, typeof(GanttControl.ItemTextDisplayModes));
                info.AddValue("BarStyle", BarStyle, typeof(GanttControl.BarStyles));
				info.AddValue("BarHeight", UnscaledBarHeight);
				info.AddValue("RowHeight", UnscaledRowHeight);
				info.AddValue("PercentBarDeflate", PercentBarDeflate, typeof(Size));
				info.AddValue("ResourceViewFilter", ResourceViewFilter, typeof(GanttControl.ResourceViewFilters));
				info.AddValue("ResourceBarColorTolerance", ResourceBarColorTolerance);
				info.AddValue("IconFlags", IconFlags, typeof(IconDisplayFlags));
				info.AddValue("PrintSettings", PrintSettings, typeof(PrintProcessor));
				info.AddValue("SolverSettings", SolverSettings, typeof(SolverSettings));
				info.AddValue("MaxZoomLevel", MaxZoomLevel, typeof(GanttControl.ZoomLevels));
				info.AddValue("BarOpacity", BarOpacity);
				info.AddValue("TaskRelationLineArrowWidth", TaskRelationLineArrowWidth);
				info.AddValue("FormatStyleTemplates", FormatStyleTemplates, typeof(FormatStyleProvider));
				info.AddValue("LoggingEnabled", LoggingEnabled);
				info.AddValue("LogLevel", LogLevel, typeof(Foundation.LogLevels));
				info.AddValue("LogTarget", LogTarget, typeof(Logging.LogTargets));
			}
		#endregion

		#region  Serializable Constructor
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public GanttSettings(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_LogLevel = Foundation.LogLevels.Error;
			m_MaxZoomLevel = GanttControl.ZoomLevels.Minute;
			m_TaskRelationLineArrowWidth = 8;
			m_BarOpacity = 220;
			m_TodayLineVisible = true;
			m_MinMaxLinesVisible = true;
			m_PathDimming = true;
			m_NonWorkingTimeDisplay = NonWorkingTimeDisplayFlags.Default;
			m_ShowWeekHeader = true;
			m_ShowCriticalPath = true;
			m_BarTooltips = GanttControl.TooltipDisplayOptions.TextAndDateAndDescription;
			m_ItemTextDisplay = GanttControl.ItemTextDisplayModes.TextAndResources;
			m_BarHeight = 12;
			m_RowHeight = 22;
			m_PercentBarDeflate = new Size(2, 8);
			m_ResourceBarColorTolerance = 0.1;
			m_IconFlags = IconDisplayFlags.DefaultIcons;
			m_ShowCriticalPath = true;
			m_ResourceBarColorTolerance = 0.1;
			m_NonWorkingTimeDisplay = NonWorkingTimeDisplayFlags.Default;
			// Enumerating the entries, instead of asking for each name, means a missing entry
			// raises no error.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				SerializationEntry current = enumerator.Current;
				string name;
				switch ((name = current.Name))
				{
					case "DiagramType":
						m_DiagramType = (GanttControl.DiagramTypes)current.Value;
						break;

					case "SettingsVersion":
						Version.TryParse((string)current.Value, out m_SettingsVersion);
						break;

					case "TodayLineVisible":
						m_TodayLineVisible = (Boolean)current.Value;
						break;

					case "MinMaxLinesVisible":
						m_MinMaxLinesVisible = (Boolean)current.Value;
						break;

					case "MouseWheelMode":
						m_MouseWheelMode = (GanttControl.MouseWheelModes)current.Value;
						break;

					case "PathDimming":
						m_PathDimming = (Boolean)current.Value;
						break;

					case "NonWorkingTimeDisplay":
						m_NonWorkingTimeDisplay = (NonWorkingTimeDisplayFlags)current.Value;
						break;

					case "ShowWeekHeader":
						m_ShowWeekHeader = (Boolean)current.Value;
						break;

					case "GridLines":
						m_GridLines = (Boolean)current.Value;
						break;

					case "ShowCriticalPath":
						m_ShowCriticalPath = (Boolean)current.Value;
						break;

					case "BarTooltips":
						m_BarTooltips = (GanttControl.TooltipDisplayOptions)current.Value;
						break;

					case "ItemTextDisplay":
						m_ItemTextDisplay = (GanttControl.ItemTextDisplayModes)current.Value;
						break;

					case "BarStyle":
						m_BarStyle = (GanttControl.BarStyles)current.Value;
						break;

					case "BarHeight":
						UnscaledBarHeight = (int)current.Value;
						break;

					case "RowHeight":
						UnscaledRowHeight = (int)current.Value;
						break;

					case "PercentBarDeflate":
						m_PercentBarDeflate = (Size)current.Value;
						break;

					case "ResourceViewFilter":
						m_ResourceViewFilter = (GanttControl.ResourceViewFilters)current.Value;
						break;

					case "ResourceBarColorTolerance":
						m_ResourceBarColorTolerance = (double)current.Value;
						break;

					case "IconFlags":
						m_IconFlags = (IconDisplayFlags)current.Value;
						break;

					case "PrintSettings":
						PrintSettings = current.Value as PrintProcessor;
						break;

					case "SolverSettings":
						SolverSettings = current.Value as SolverSettings;
						break;

					case "MaxZoomLevel":
						// Assigned through the property, so a stored value that differs from the
						// default marks the object Modified and may request a repaint;
						// TaskRelationLineArrowWidth below behaves the same way.
						MaxZoomLevel = (GanttControl.ZoomLevels)current.Value;
						break;

					case "BarOpacity":
						m_BarOpacity = (Byte)current.Value;
						break;

					case "TaskRelationLineArrowWidth":
						TaskRelationLineArrowWidth = (Int32)current.Value;
						break;

					case "FormatStyleTemplates":
						// The result is null when the entry is missing or of another type;
						// FinalizeDeSerialization creates a provider in that case once it gets
						// past its early return.
						m_FormatStyleTemplates = current.Value as GanttDiagramFormatStyleProvider;
						break;

					case "LoggingEnabled":
						m_LoggingEnabled = (Boolean)current.Value;
						break;

					case "LogLevel":
						m_LogLevel = (Foundation.LogLevels)current.Value;
						break;

					case "LogTarget":
						m_LogTarget = (Logging.LogTargets)current.Value;
						break;
				}
			}
		}
		#endregion

		#region  Reset/ApplyScaling
		/// <summary>
		/// Returns every display and logging setting to its default and assigns a new GUID key.
		/// MaxZoomLevel and TaskRelationLineArrowWidth go through their setters, which may mark
		/// Modified and request a repaint, so Modified is cleared last. The existing provider is
		/// kept and AddDefaultFormatStyles is called on it. The unscaled heights are reset, but
		/// scaling is not reapplied here.
		/// </summary>
		public void ResetNew()
		{
			m_Text = null;
			m_Description = null;
			m_Key = Guid.NewGuid().ToString();
			m_TodayLineVisible = true;
			m_MinMaxLinesVisible = true;
			m_PathDimming = true;
			m_NonWorkingTimeDisplay = NonWorkingTimeDisplayFlags.Default;
			m_ShowWeekHeader = true;
			m_GridLines = false;
			m_ShowCriticalPath = true;
			m_BarTooltips = GanttControl.TooltipDisplayOptions.TextAndDateAndDescription;
			m_ItemTextDisplay = GanttControl.ItemTextDisplayModes.TextAndResources;
			m_BarStyle = GanttControl.BarStyles.Normal;
			m_BarHeight = 12;
			m_RowHeight = 22;
			m_BarOpacity = 220;
			UnscaledBarHeight = m_BarHeight;
			UnscaledRowHeight = m_RowHeight;
			m_PercentBarDeflate = new Size(2, 8);
			m_ResourceViewFilter = GanttControl.ResourceViewFilters.AllResources;
			m_ResourceBarColorTolerance = 0.1;
			m_IconFlags = IconDisplayFlags.DefaultIcons;
			MaxZoomLevel = GanttControl.ZoomLevels.Minute;
			TaskRelationLineArrowWidth = 8;
			if (m_FormatStyleTemplates == null)
			{
				m_FormatStyleTemplates = new GanttDiagramFormatStyleProvider();
			}
			m_FormatStyleTemplates.AddDefaultFormatStyles();
			m_LoggingEnabled = false;
			m_LogLevel = Foundation.LogLevels.Error;
			m_LogTarget = Logging.LogTargets.None;
			Modified = false;
		}

		/// <summary>
		/// Multiplies the unscaled height by the control's vertical scale factor, never below 1,
		/// and rounds. For example, 12 at 1.25 gives 15, and at 0.8 the factor is raised to 1, so
		/// 12 stays 12. Without a control the unscaled value is used unchanged.
		/// </summary>
		private void ApplyBarHeightScale()
		{
			if (GanttControl == null)
				m_BarHeight = UnscaledBarHeight;
			else
				m_BarHeight = (Int32)Math.Round(UnscaledBarHeight * Math.Max(1f, GanttControl.ScaleFactor.Height));

			// An odd result is raised by one and never lowered, so 15 becomes 16.
			if (m_BarHeight % 2 != 0)
				m_BarHeight++;
		}

		/// <summary>
		/// Same rule for rows: 22 at a scale of 1.5 gives 33, which is raised to 34.
		/// </summary>
		private void ApplyRowHeightScale()
		{
			if (GanttControl == null)
				m_RowHeight = UnscaledRowHeight;
			else
				m_RowHeight = (Int32)Math.Round(UnscaledRowHeight * Math.Max(1f, GanttControl.ScaleFactor.Height));

			if (m_RowHeight % 2 != 0)
				m_RowHeight++;
		}

		/// <summary>
		/// Recomputes both drawn heights from the unscaled values; it neither marks Modified nor
		/// fires the height events.
		/// </summary>
		public void ApplyScaling()
		{
			ApplyBarHeightScale();
			ApplyRowHeightScale();
		}
		#endregion

		#region  FormatStyle xml serialization
		/// <summary>
		/// Returns an empty string both when there are no templates and when serialization throws.
		/// </summary>
		public String GetFormatStyleTemplatesXML()
		{
			if (FormatStyleTemplates.IsNullOrEmpty()) return String.Empty;
			try
			{
				return XmlObjectHelpers.SerializeToXml(FormatStyleTemplatesXML);
			}
			catch (Exception)
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Goes through FormatStyleTemplatesXML, so XML that yields an empty array keeps the
		/// current templates; a failure in the helper is not caught here.
		/// </summary>
		public void SetFormatStyleTemplatesXML(String xml)
		{
			FormatStyleTemplatesXML = XmlObjectHelpers.DeserializeFromXml<FormatStyleBase[]>(xml);
		}
		#endregion

		#region  Finalize Deserialization
		/// <summary>
		/// Ensure templates are not null and so on.
		/// </summary>
		public virtual void FinalizeDeSerialization(IModelContext context, GanttControl gantt)
		{
			// Controller resolves through m_ModelContext, so the context is set first. Without a
			// control or a controller the method stops here, and logging, migration and scaling
			// are left undone.
			m_ModelContext = context;
			GanttControl = gantt;
			if (GanttControl == null || Controller == null)
				return;

			try
			{
				// A logging setup failure is shown to the user in a message box, and loading
				// continues.
				Logging.SetupLogging(LoggingEnabled, LogLevel, LogTarget);
			}
			catch (Exception ex)
			{
				Helpers.ErrMsgBox(ex.Message);
			}

			// Suspends item layout so the changes below do not each request a repaint; it is
			// resumed at the end, after OnAfterLoadSettings has seen the final values.
			Controller.SuspensionController.SuspendItemLayout(false);

			if (m_FormatStyleTemplates == null)
			{
				m_FormatStyleTemplates = new GanttDiagramFormatStyleProvider();
			}
			// Templates are ensured before the migration below reads styles from them.
			m_FormatStyleTemplates.AddDefaultFormatStyles();

			// Changes due to new setting properties (2.3)
			var v1x0 = new Version();
			var v2x3 = new Version(2, 3);
			// Settings with no version, version 0.0 or anything below 2.3, such as 2.2, get the
			// default non-working time display and have the weekend and non-working time styles
			// reapplied. They are then stamped 2.3, so this runs once per settings object. Version
			// 2.3 or later is left alone.
			if (((m_SettingsVersion == null) || (m_SettingsVersion == v1x0)) || (m_SettingsVersion < v2x3))
			{
				m_NonWorkingTimeDisplay = NonWorkingTimeDisplayFlags.Default;
				m_FormatStyleTemplates.ApplyStyles(m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.WeekendFormatStyle), GanttDiagramFormatStyles.WeekendFormatStyle);
				m_FormatStyleTemplates.ApplyStyles(m_FormatStyleTemplates.GetDiagramStyle(GanttDiagramFormatStyles.NonWorkingTimeFormatStyle), GanttDiagramFormatStyles.NonWorkingTimeFormatStyle);
				m_SettingsVersion = v2x3;
			}

			// The control is known at this point, so the drawn heights are derived from the loaded
			// unscaled values.
			ApplyBarHeightScale();
			ApplyRowHeightScale();

			if (Controller != null)
				Controller.GanttViewModel.Do(vm => vm.GridLines = m_GridLines);

			Controller.OnAfterLoadSettings(this);

			Controller.SuspensionController.ResumeItemLayout(false);
		}

		/// <summary>
		/// Captures the attached control's diagram type into the field, so the value survives once
		/// the control is detached or the object is copied.
		/// </summary>
		public void FillMemberVariables()
		{
			m_DiagramType = DiagramType;
		}
		#endregion

		#region  Misc Methods
		/// <summary>
		/// Restores the defaults in place. A fresh instance with the same context runs InitCtor and
		/// ResetNew and gets its own new template provider. It takes over this object's three
		/// logging settings and is then copied onto this object, so logging survives the reset
		/// while the other settings return to their defaults.
		/// </summary>
		public void SetDefault()
		{
			var tmp = new GanttSettings(m_ModelContext);
			tmp.m_FormatStyleTemplates = new GanttDiagramFormatStyleProvider();
			tmp.m_FormatStyleTemplates.AddDefaultFormatStyles();
			tmp.LoggingEnabled = m_LoggingEnabled;
			tmp.LogLevel = m_LogLevel;
			tmp.LogTarget = m_LogTarget;
			tmp.CopyTo(this);
		}
		#endregion

		#region  Copy
		/// <summary>
		/// Copies into retval and returns it; the code expects base.CopyTo to yield a
		/// GanttSettings. Most values go straight into fields. Those assigned through properties
		/// (MouseWheelMode, PathDimming, MaxZoomLevel, TaskRelationLineArrowWidth and the logging
		/// settings) mark the target Modified and may repaint it when they differ. This method does
		/// not copy the attached control or data grid.
		/// </summary>
		public override Object CopyTo(FoundationItem retval, IModelContext targetContext = null)
		{
			var collection = base.CopyTo(retval, targetContext) as GanttSettings;
			if (m_SettingsVersion != null)
			{
				collection.m_SettingsVersion = m_SettingsVersion.Clone() as Version;
			}
			collection.m_DiagramType = m_DiagramType;
			collection.m_TodayLineVisible = TodayLineVisible;
			collection.m_MinMaxLinesVisible = MinMaxLinesVisible;
			collection.MouseWheelMode = MouseWheelMode;
			collection.PathDimming = PathDimming;
			collection.m_NonWorkingTimeDisplay = NonWorkingTimeDisplay;
			collection.m_ShowWeekHeader = ShowWeekHeader;
			collection.m_GridLines = GridLines;
			collection.m_ShowCriticalPath = ShowCriticalPath;
			collection.m_BarTooltips = BarTooltips;
			collection.m_ItemTextDisplay = ItemTextDisplay;
			collection.m_BarStyle = BarStyle;
			// Both the scaled and the unscaled heights are copied, so the target draws with the
			// source's scaling until it rescales.
			collection.m_BarHeight = m_BarHeight;
			collection.m_RowHeight = m_RowHeight;
			collection.UnscaledBarHeight = UnscaledBarHeight;
			collection.UnscaledRowHeight = UnscaledRowHeight;
			collection.m_PercentBarDeflate = PercentBarDeflate;
			collection.m_ResourceViewFilter = ResourceViewFilter;
			collection.m_ResourceBarColorTolerance = ResourceBarColorTolerance;
			collection.m_IconFlags = IconFlags;
			// Print and solver settings are cloned, and the templates are cloned into a new
			// provider below, so the copy shares none of these objects with the source.
			collection.PrintSettings = (PrintSettings != null) ? PrintSettings.Clone() as PrintProcessor : null;
			collection.SolverSettings = (SolverSettings != null) ? SolverSettings.Clone() as SolverSettings : null;
			collection.MaxZoomLevel = MaxZoomLevel;
			collection.m_BarOpacity = BarOpacity;
			collection.TaskRelationLineArrowWidth = TaskRelationLineArrowWidth;
			if (m_FormatStyleTemplates == null)
			{
				collection.m_FormatStyleTemplates = null;
			}
			else
			{
				collection.m_FormatStyleTemplates = new GanttDiagramFormatStyleProvider();
				collection.m_FormatStyleTemplates.AddRangeCloned(m_FormatStyleTemplates, null);
			}
			collection.LoggingEnabled = m_LoggingEnabled;
			collection.LogLevel = m_LogLevel;
			collection.LogTarget = m_LogTarget;
			return retval;
		}
		#endregion
		#region IDisposable Methodes
		/// <summary>
		/// Disposes the objects held in the template list and the print processor, and drops the
		/// control references before the base cleanup runs.
		/// </summary>
		protected override void CleanupManagedResources()
		{
			if (m_FormatStyleTemplates != null)
			{
				m_FormatStyleTemplates.DisposeListObjects();
			}
			if(PrintSettings!= null)
			{
				PrintSettings.Dispose();
			}
			m_GanttControl = null;
			m_GanttDataGridControl = null;
			base.CleanupManagedResources();
		}
		#endregion

	}

	#endregion
}
