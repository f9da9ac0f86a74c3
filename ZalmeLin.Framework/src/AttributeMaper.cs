/*
 * Turns one named entity property into output text. PerformMap decides whether the property is
 * written at all, and MapAttribute builds the string, optionally scaled and rounded to an integer.
 * Both read the value afresh through IEntity.GetProperty and share only the configured fields.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Syncronization;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Summary description for AttributeMaper.
	/// </summary>
	public class AttributeMaper : AbstractEntity
	{
		private string attributeName;
		private string generateAs;
		private bool mapEmptyString;
		private bool convertToInt;
		/// <summary>
		/// Defaults to 0, so with ConvertToInt on and no multiplier set, every numeric value maps
		/// to "0".
		/// </summary>
		private double convertToIntMultiplier;

		public AttributeMaper()
		{
		}

		public string AttributeName
		{
			get { return this.attributeName; }
			set { this.attributeName = value; }
		}

		public string GenerateAs
		{
			get { return this.generateAs; }
			set { this.generateAs = value; }
		}

		public bool ConvertToInt
		{
			get { return this.convertToInt; }
			set { this.convertToInt = value; }
		}

		public double ConvertToIntMultiplier
		{
			get { return this.convertToIntMultiplier; }
			set { this.convertToIntMultiplier = value; }
		}

		public string MapAttribute(IEntity entityOwner)
		{
			object value = entityOwner.GetProperty(this.AttributeName);
			if (value == null) return null;
			if (this.ConvertToInt)
			{
				double doubleValue = Convert.ToDouble(value);
				double multipliedValue = doubleValue * this.ConvertToIntMultiplier;
				// Math.Round rounds halves to even, so 12.5 with multiplier 1 gives "12". Because
				// of checked, a result outside the int range throws OverflowException.
				return checked((int)Math.Round(multipliedValue)).ToString();
			}
			else
			{
				if (value != null)
				{
					return value.ToString();
				}
				else
				{
					return string.Empty;
				}
			}
		}

		public bool PerformMap(IEntity entityOwner)
		{
			object value = entityOwner.GetProperty(this.attributeName);
			if (value == null)
			{
				return false;
			}
			string stringValue = value.ToString();
			// A null property never maps, and empty text maps only when MapEmptyString is set.
			if (mapEmptyString)
			{
				return true;
			}
			else
			{
				return !StringUtils.IsEmpty(stringValue);
			}
		}

		public bool MapEmptyString
		{
			get { return this.mapEmptyString; }
			set { this.mapEmptyString = value; }
		}
	}
}
