/*
 * Holds the options for a population-based solver, together with run-time values (weights, average
 * cost, dates, improvement flag). Instances come from the default constructor, which applies
 * defaults through Init, or from the copy constructor (used by Clone) or the serialization
 * constructor, which reads back what GetObjectData writes. Both of the latter end in Validate,
 * which repairs MinDate and StatusFilter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Newtonsoft.Json;
using System.Xml.Serialization;
using IS.Foundation;

namespace IS.Gantt.Solver {
    [Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
    public class SolverSettings : ISerializable, ICloneable {


        /// <summary>
        /// The XmlIgnore members are left out of XML serialization but are still written and read
        /// by the ISerializable path below.
        /// </summary>
        [XmlIgnore]
        public BigDecimal AverageCostPerHour { get; set; }

        [XmlIgnore]
        internal int[] Weights { get; set; }

        [XmlIgnore]
        internal DateTime TopScorerMaxDate { get; set; }

        [XmlIgnore]
        public bool IsImproved { get; set; }

        /// <summary>
        /// Init sets this to DateTime.MaxValue; Validate turns any year below 2, such as
        /// DateTime.MinValue in year 1, back into MaxValue.
        /// </summary>
        [XmlIgnore]
        public DateTime MinDate { get; set; }

        public FitnessFunctions FitnessFunction { get; set; }
        [DefaultValue(true)]
        public bool AllowResourceReallocation { get; set; }
        [DefaultValue(false)]
        public bool AllowChangeUnits { get; set; }
        [DefaultValue(true)]
        public bool AvoidTaskOverdue { get; set; }
        /// <summary>
        /// Expected to hold exactly seven flags; Validate replaces null or any other count with the
        /// default list, whose fifth entry is the only false one.
        /// </summary>
        public List<bool> StatusFilter { get; set; }
        /// <summary>
        /// DefaultValue attributes only describe the default to designers and serializers; Init is
        /// what actually assigns these values, so the two must be kept in step.
        /// </summary>
        [DefaultValue(16)]
        public int PopulationSize { get; set; }
        [DefaultValue(4)]
        public int SelectionCount { get; set; }

        public SolverSettings() {
            Init();
        }

        /// <summary>
        /// Assigns the default for every configurable option; the XmlIgnore run-time members are
        /// left at their type defaults.
        /// </summary>
        protected void Init() {
            MinDate = DateTime.MaxValue;
            FitnessFunction = FitnessFunctions.squared;
            AllowResourceReallocation = true;
            AllowChangeUnits = false;
            AvoidTaskOverdue = true;
            PopulationSize = 16;
            SelectionCount = 4;
            StatusFilter = new List<bool>() { true, true, true, true, false, true, true };
        }

        protected void Validate() {
            if (MinDate.Year < 2) { MinDate = DateTime.MaxValue; }
            if (StatusFilter == null || StatusFilter.Count != 7) { StatusFilter = new List<bool>() { true, true, true, true, false, true, true }; }
        }

        /// <summary>
        /// Does not call Init, so every value comes from the source, and a null source throws.
        /// Weights and StatusFilter are assigned by reference, so the copy and the source share the
        /// same array and list.
        /// </summary>
        public SolverSettings(SolverSettings value) {
            PopulationSize = value.PopulationSize;
            SelectionCount = value.SelectionCount;
            MinDate = value.MinDate;
            FitnessFunction = value.FitnessFunction;
            Weights = value.Weights;
            AverageCostPerHour = value.AverageCostPerHour;
            IsImproved = value.IsImproved;
            TopScorerMaxDate = value.TopScorerMaxDate;
            AllowResourceReallocation = value.AllowResourceReallocation;
            AllowChangeUnits = value.AllowChangeUnits;
            AvoidTaskOverdue = value.AvoidTaskOverdue;
            StatusFilter = value.StatusFilter;
            Validate();
        }
        /// <summary>
        /// Writes all twelve members under fixed names, which must match the case labels in the
        /// deserialization constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced), SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }
            info.AddValue("PopulationSize", PopulationSize);
            info.AddValue("SelectionCount", SelectionCount);
            info.AddValue("MinDate", MinDate);
            info.AddValue("FitnessFunction", FitnessFunction);
            info.AddValue("Weights", Weights);
            info.AddValue("AverageCostPerHour", AverageCostPerHour);
            info.AddValue("IsImproved", IsImproved);
            info.AddValue("TopScorerMaxDate", TopScorerMaxDate);
            info.AddValue("AllowResourceReallocation", AllowResourceReallocation);
            info.AddValue("AllowChangeUnits", AllowChangeUnits);
            info.AddValue("AvoidTaskOverdue", AvoidTaskOverdue);
            info.AddValue("StatusFilter", StatusFilter);
        }

        /// <summary>
        /// Init is not called here, so any name missing from the stream leaves its member at the
        /// type default (0, false, null) until Validate repairs MinDate and StatusFilter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public SolverSettings(SerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            // Walking the entries instead of asking for each name tolerates missing names and
            // skips unknown ones.
            foreach (var entry in info) {
                switch (entry.Name) {
                    case "PopulationSize":
                        PopulationSize = (int)entry.Value;
                        break;
                    case "SelectionCount":
                        SelectionCount = (int)entry.Value;
                        break;
                    case "MinDate":
                        MinDate = (DateTime)entry.Value;
                        break;
                    case "FitnessFunction":
                        FitnessFunction = (FitnessFunctions)entry.Value;
                        break;
                    case "Weights":
                        // The as casts give null on a type mismatch, while the direct casts in the
                        // other cases throw InvalidCastException.
                        Weights = entry.Value as int[];
                        break;
                    case "AverageCostPerHour":
                        AverageCostPerHour = (BigDecimal)entry.Value;
                        break;
                    case "IsImproved":
                        IsImproved = (bool)entry.Value;
                        break;
                    case "TopScorerMaxDate":
                        TopScorerMaxDate = (DateTime)entry.Value;
                        break;
                    case "AllowResourceReallocation":
                        AllowResourceReallocation = (bool)entry.Value;
                        break;
                    case "AllowChangeUnits":
                        AllowChangeUnits = (bool)entry.Value;
                        break;
                    case "AvoidTaskOverdue":
                        AvoidTaskOverdue = (bool)entry.Value;
                        break;
                    case "StatusFilter":
                        StatusFilter = entry.Value as List<bool>;
                        break;
                }
            }
            // Runs after the loop so the repairs see the final values, whatever order the entries
            // arrived in.
            Validate();
        }

        /// <summary>
        /// Delegates to the copy constructor, so the clone also passes through Validate.
        /// </summary>
        public object Clone() { return new SolverSettings(this); }
    }
}
