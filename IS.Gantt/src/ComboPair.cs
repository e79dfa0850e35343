/*
 * Pairs display text with a value for list controls, which show ToString and therefore the text.
 */
using System;

namespace IS.Gantt {
	public class ComboPair {
		string SValue;
		object OValue;

		public string StringValue {
			get { return SValue; }
			set { SValue = value; }
			}
		public object Object => OValue;
		/// <summary>
		/// These are unboxing casts, so the value must be exactly that type; the Convert-based
		/// accessors below convert across types.
		/// </summary>
		public Int16 ObjectAsInt16 => (Int16)OValue;
		public Int32 ObjectAsInt32 => (Int32)OValue;
		public string ObjectAsString => Convert.ToString( OValue );
		public char ObjectAsChar => Convert.ToChar( OValue );
		public float ObjectAsSingle => Convert.ToSingle( OValue );

		public ComboPair( string StringVal, object ObjVal ) {
			SValue = StringVal;
			OValue = ObjVal;
			}

		public override string ToString() {
			return SValue;
			}
		}
	}
