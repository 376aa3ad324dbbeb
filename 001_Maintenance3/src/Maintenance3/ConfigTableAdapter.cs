/*
 * Holds the display unit setting, millimetres by default, and Clone copies it into a new, separate
 * instance.
 */
using System;
using MIVOLIX.Extensions;
using PSMProtoAdapterCtrl;
using Maintenance3.Properties;

namespace Maintenance3
{
	public class ConfigTableAdapter : ICloneable
	{
		public UnitType DisplayUnit { get; set; } = UnitType.mm;

		public object Clone()
		{
			return new ConfigTableAdapter()
			{
				DisplayUnit = DisplayUnit,
				};
		}
	}
}
