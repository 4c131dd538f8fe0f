using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Xml.Serialization;

namespace PelneNo.Dao
{
	/// <summary>
	///	MeasuredValue class contains value itself, limits
	/// </summary>

	public class MeasuredValue
	{
		/// <summary> 
		/// Definice konstanty RP_LIMIT_OFF_VALUE informuje, že limita je 
		/// neaktivní. 
		/// </summary> 
		public const float RP_LIMIT_OFF_VALUE = -100000.0f;

		/// <summary>
		/// Value
		/// </summary>
		protected float? value = null;
		/// <summary>
		/// Value type
		/// </summary>
		protected MeasuredValueType valueType = null;
		/// <summary>
		/// Lower limit
		/// </summary>
		protected float lowerLimit = RP_LIMIT_OFF_VALUE;
		/// <summary>
		/// Upper limit
		/// </summary>
		protected float upperLimit = RP_LIMIT_OFF_VALUE;
		/// <summary>
		/// Prefix
		/// </summary>
		protected string prefix = "";
		/// <summary>
		/// Detekce zmeny
		/// </summary>
		protected bool valueChanged = false;
		protected bool lowerLimitChanged = false;
		protected bool upperLimitChanged = false;
		protected bool measured = false;
		protected bool status = false;

		#region Basic functions
		/// <summary>
		/// Limits start at RP_LIMIT_OFF_VALUE, so a new value has no limits and reports Status true
		/// until it is measured.
		/// </summary>
		public MeasuredValue()
		{
		}
		
		/// <summary>
		/// Empty when no value type is assigned, so values without a type can still be looked up by
		/// key without throwing.
		/// </summary>
		public virtual string Key
		{
			get
			{
				if (valueType == null) return "";
				return valueType.Key;
			}
		}

		/// <summary>
		/// Krátké jméno typu hodnoty
		/// </summary>
		public virtual string Name
		{
			get
			{
				return valueType.ShortName;
			}
		}
		
		/// <summary>
		/// Souhrnný název hodnoty
		/// </summary>
		public virtual string LongName
		{
			get
			{
				return valueType.ToString();
			}
		}
		
		/// <summary>
		/// Prefix
		/// </summary>
		public virtual string Prefix
		{
			get
			{
				return prefix;
			}
			
			set
			{
				prefix = value;
			}
		}
		
		#endregion
		
		#region Value
		
		/// <summary>
		/// Property Value
		/// </summary>
		public virtual float Value
		{
			get
			{
				// An unmeasured (null) value reads as 0; use Measured to tell a real 0 from "no
				// value".
				return value ?? 0.0f;
			}
			
			set
			{
				this.value = value;
				valueChanged = true;
				UpdateStatus();
			}
		}

		/// <summary>
		/// The prefix ("&lt;", "&gt;" or empty) is left-aligned in a two-character field and the
		/// value gets exactly Precision decimals. With prefix "&gt;", precision 2 and value 1.5
		/// this gives "&gt; 1.50".
		/// </summary>
		private string printValue(float value)
		{
			int precision = valueType.Precision;
			return string.Format("{0," + (-2) + "}{1:0." + 
new string('0', precision) + "}", prefix, value);
		}

		/// <summary>
		/// Formatted like printValue but without the prefix. With precision 0 the format "0."
		/// prints whole numbers, so 2.6 prints as "3".
		/// </summary>
		private string printLimit(float limit)
		{
			int precision = valueType.Precision;
			return string.Format("{0:0." + new string('0', precision) + 
"}", limit);
		}

		/// <summary>
		/// Returns the value of the parameter as text
		/// </summary>
		public virtual string ValueText
		{
			get
			{
				// Shows "---" while not measured, so the null value is never unwrapped in that
				// case.
				return Measured ? printValue(value.Value) + 
((Unit != "") ? " " + Unit : "") : "---";
			}
			
			set
			{
				// ExtractValueFromText sets prefix, value and Measured itself; only the change
				// flag is raised here.
				ExtractValueFromText(value);
				valueChanged = true;
			}
		}

		/// <summary>
		/// Vrací text se spodní hranicí měřené veličiny. 
		/// </summary>
		public virtual string LowerLimitText
		{
			get
			{
				return LowerLimit.HasValue ? printLimit(LowerLimit.Value) + 
((Unit != "") ? " " + Unit : "") : "---";
			}
		}
		public virtual string UpperLimitText
		{
			get
			{
				return UpperLimit.HasValue ? printLimit(UpperLimit.Value) + 
((Unit != "") ? " " + Unit : "") : "---";
			}
		}

		#endregion
		
		#region Limits

			/// <summary> 
			/// Property LowerLimit je proměnná lowerLimit kde se ukladá
			/// spodní limita. Je to číslo s plovoucí řadovou čárkou. 
			/// </summary>
		private void setLowerLimit(float? fval)
		{
			// A null limit is stored as the sentinel. repairLimits runs before the flag is set, so
			// the limit that is stored may end up in the other slot.
			lowerLimit = fval ?? RP_LIMIT_OFF_VALUE;
			repairLimits();
			lowerLimitChanged = true;
		}

		public virtual float? LowerLimit
		{
			get
			{
				// The sentinel is compared within Single.Epsilon, so a real limit of exactly
				// -100000 cannot be represented and reads as null.
				return (System.Math.Abs(lowerLimit - RP_LIMIT_OFF_VALUE) > 
Single.Epsilon) ?
					new Nullable<float>(lowerLimit) : null;
			}
			
			set
			{
				setLowerLimit(value);
				UpdateStatus();
			}
		}

			/// <summary> 
			/// Property UpperLimit je proměnná upperLimit kde se ukladá
			/// horní limita. Je to číslo s plovoucí řadovou čárkou. 
			/// </summary>
		private void setUpperLimit(float? fval)
		{
			upperLimit = fval ?? RP_LIMIT_OFF_VALUE;
			repairLimits();
			upperLimitChanged = true;
		}

		public virtual float? UpperLimit
		{
			get
			{
				return (System.Math.Abs(upperLimit - RP_LIMIT_OFF_VALUE) > 
Single.Epsilon) ?
					new Nullable<float>(upperLimit) : null;
			}

			set
			{
				setUpperLimit(value);
				UpdateStatus();
			}
		}

		
		/// <summary> 
		/// Property Measured nám říka, jestli už byl zadán value nebo ne 
		/// </summary>
		public virtual bool Measured
		{
			get
			{
				return measured;
			}

			set
			{
				measured = value;
				valueChanged = true;
				UpdateStatus();
			}
		}

		/// <summary>
		/// Jednotky konkretní veličiny
		/// </summary>
        public virtual string Unit
		{
			get
			{
				if (valueType == null) return "";
				return valueType.Unit;
			}
		}

		public bool Status
		{
			get
			{
				UpdateStatus();
				return status;
			}
		}

		#endregion

        #region Check status

			/// <summary> 
			/// Check status function
			/// </summary>
		public void UpdateStatus()
		{
			// Limits are normalised first, so the branches below can rely on where a lone limit
			// sits.
			repairLimits();
			// An unmeasured value never fails.
			if (!measured)
			{
				status = true;
				return;
			}

			// With no limits set, any measured value passes.
			if (System.Math.Abs(lowerLimit - RP_LIMIT_OFF_VALUE) <
Single.Epsilon &&
				System.Math.Abs(upperLimit - RP_LIMIT_OFF_VALUE) <
Single.Epsilon)
			{
				status = true;
				return;
			}

			// InLimits types need the value at or below the upper limit. Other types need it at or
			// above the limit. A null value fails.
			if (System.Math.Abs(lowerLimit - RP_LIMIT_OFF_VALUE) <
Single.Epsilon)
			{
				if (valueType.InLimits)
					status = (value <= upperLimit) && value.HasValue;
				else
					status = (value >= upperLimit) && value.HasValue;
				return;
			}

			// Only a lower limit is set: the value must be at or above it.
			if (System.Math.Abs(upperLimit - RP_LIMIT_OFF_VALUE) 
< Single.Epsilon)
			{
				if (valueType.InLimits)
					status = (value >= lowerLimit) 
&& value.HasValue;
				else
					status = (value >= lowerLimit) 
&& value.HasValue;
				return;
			}

			// InLimits types must lie within [lower, upper]. Other types pass only at or beyond
			// either bound. With lower 1 and upper 5, a value of 3 passes for InLimits and fails
			// otherwise.
			if (valueType.InLimits)
				status = (value >= lowerLimit) && 
(value <= upperLimit)
					&& value.HasValue;
			else
				status = (value <= lowerLimit || value >= 
upperLimit)
					&& value.HasValue;
		}

		public void SetChanged()
		{
			// Marks all three parts dirty, so a following UpdateChanged copies everything.
			valueChanged = lowerLimitChanged = upperLimitChanged = 
true;
		}
		
		public void ResetChanged()
		{
			valueChanged = lowerLimitChanged = upperLimitChanged = 
false;
		}
		
		public bool Changed
		{
			get
			{
				return valueChanged || lowerLimitChanged || 
upperLimitChanged;
			}
		}
		
		/// <summary>
		/// Aktualizuje parametry měřicí hodnoty
		/// </summary>
		/// <remarks>
		/// Metoda přenese do cílové hodnoty jen ty parametry,
		/// které byly změněny.
		/// </remarks>
		/// <param name="desc">Odkaz na hodnotu, která se bude
		/// aktualizovat podle aktuální</param>
		public void UpdateChanged(MeasuredValue desc)
		{
			// Copies only the parts changed on this instance into desc. Copying a null value
			// through SetValue clears desc.Measured.
			if (valueChanged)
				desc.SetValue(value);

			if (lowerLimitChanged)
				desc.LowerLimit = LowerLimit;

			if (upperLimitChanged)
				desc.UpperLimit = UpperLimit;
		}
		#endregion
		
		#region More functions

		/// <summary>
		/// Unlike the Value setter, a null here also clears Measured.
		/// </summary>
		public void SetValue(float? value)
		{
			this.value = value;
			measured = value.HasValue;
			valueChanged = true;
			UpdateStatus();
		}
		
		public MeasuredValue SetLimits(float? lowerLimit, float?
upperLimit)
		{
			// Both limits are stored before the status is recomputed, so the intermediate state
			// after the first call is never evaluated.
			this.lowerLimit = lowerLimit ?? RP_LIMIT_OFF_VALUE;
			this.upperLimit = upperLimit ?? RP_LIMIT_OFF_VALUE;
			lowerLimitChanged = upperLimitChanged = true;
			UpdateStatus();
			return this;
		}

		public MeasuredValue SetLimits(float? limit)
		{
			// Sets a single threshold; repairLimits moves it to the slot the value type uses.
			return SetLimits(limit, null);
		}

		/// <summary>
		/// Accepts both ',' and '.' as the decimal mark and keeps only digits, the invariant point
		/// and '-'. "&lt;0,5 MΩ" becomes prefix "&lt;" and value 0.5. If parsing fails, Measured is
		/// false and the value becomes 0.
		/// </summary>
		private void ExtractValueFromText(string source)
		{
			CultureInfo culture = CultureInfo.InvariantCulture;
			
			string point = 
culture.NumberFormat.CurrencyDecimalSeparator;
			string str = Regex.Replace(source.Trim(), @"[.,]", 
point);
			if (str.Length > 0 && (str[0] == '>' || str[0] == '<'))
			{
				prefix = str.Substring(0, 1);
			}
			else
				prefix = "";

			str = string.Join(null, Regex.Split(str, "[^" + point + 
@"\d-]"));

			float v;
			measured = float.TryParse(str, NumberStyles.Float, 
culture.NumberFormat, out v);
			value = v;
			UpdateStatus();
		}

		#endregion
		
		#region Type and overrides

		public MeasuredValueType Type
		{
			get
			{
				return valueType;
			}
			set
			{
				valueType = value;
			}
		}

		public override string ToString()
		{
			return ValueText;
		}

		/// <summary>
		/// Compares by type short name, value and limits. It does not compare the prefix or the
		/// Measured flag.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is MeasuredValue))
			{
				return false;
			}
			MeasuredValue src = (MeasuredValue)obj;
			return Name.Equals(src.Name) && Value.Equals(src.Value) 
&&
				LowerLimit.Equals(src.LowerLimit) &&
				UpperLimit.Equals(src.UpperLimit);
		}

		/// <summary>
		/// The hash is built from the text of the unit, value and both limits.
		/// </summary>
		public override int GetHashCode()
		{
			return string.Format("{0}|{1}|{2}|{3}", Unit, Value, 
UpperLimit, LowerLimit).GetHashCode();
		}

			/// <summary> 
			/// Metoda repairLimits pokusí upravit limity, které jsou
			/// špatně. Například, Limits není MinMax, ale dvě limity
			/// rovnocenné - horní a spodní, nebo limita Max s jednou
			/// horní limitou.  
			/// </summary>
		private void repairLimits()
		{
			if (System.Math.Abs(lowerLimit - RP_LIMIT_OFF_VALUE) <
Single.Epsilon &&
				System.Math.Abs(upperLimit - RP_LIMIT_OFF_VALUE) <
Single.Epsilon)
				return;
			
			if (valueType.InLimits && System.Math.Abs(upperLimit - 
RP_LIMIT_OFF_VALUE) < Single.Epsilon)
			{
				upperLimit = lowerLimit;
				lowerLimit = RP_LIMIT_OFF_VALUE;
				return;
			}
			
			if (!valueType.InLimits && System.Math.Abs(lowerLimit - 
RP_LIMIT_OFF_VALUE) < Single.Epsilon)
			{
				lowerLimit = upperLimit;
				upperLimit = RP_LIMIT_OFF_VALUE;
			}
		}
		#endregion
	}
}
