/*
 * Reads and writes XML property lists as a dictionary of string keys to dynamic values. Load finds
 * the root plist element's dict child, and Parse walks its children as key/value pairs, with
 * ParseValue turning each value into a string, int, float, bool, nested PList or list. Save builds
 * the reverse tree: Append writes a key element followed by CreateValue's output, which recurses
 * through AppendArray and Append for lists and dictionaries. Clone copies the top level and calls
 * Clone only on values that implement ICloneable, so nested PLists are copied while lists stay
 * shared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
namespace CustomMediaTool3
{
	public class PList : Dictionary<string, dynamic>, ICloneable
	{
		public PList()
		{
		}

		public object Clone()
		{
			PList pList = new PList();
			foreach (KeyValuePair<string, object> current in this)
			{
				if (current.Value is ICloneable)
				{
					pList.Add(current.Key, ((dynamic)current.Value).Clone());
				}
				else
				{
					pList.Add(current.Key, current.Value);
				}
			}
			return pList;
		}

		public PList(string file)
		{
			this.Load(file);
		}

		public bool Load(string file)
		{
			// Existing entries are removed before reading, so a false return leaves the dictionary
			// empty.
			this.Clear();
			XDocument xDocument = XDocument.Load(file);
			if (xDocument == null)
			{
				return false;
			}
			XElement xElement = xDocument.Element("plist");
			if (xElement == null)
			{
				return false;
			}
			XElement dictElement = xElement.Element("dict");
			if (dictElement == null)
			{
				return false;
			}
			IEnumerable<XElement> elements = dictElement.Elements();
			this.Parse(this, elements);
			return true;
		}

		private void Parse(PList dict, IEnumerable<XElement> elements)
		{
			// Children must alternate key then value; six children give pairs (0,1), (2,3), (4,5),
			// while an odd count makes ElementAt(i + 1) throw. A repeated key keeps the later
			// value because the indexer overwrites.
			for (int i = 0; i < elements.Count<XElement>(); i += 2)
			{
				XElement key = elements.ElementAt(i);
				XElement val = elements.ElementAt(i + 1);
				dict[key.Value] = this.ParseValue(val);
			}
		}

		private List<object> ParseArray(IEnumerable<XElement> elements)
		{
			List<object> list = new List<object>();
			foreach (XElement current in elements)
			{
				dynamic item = this.ParseValue(current);
				list.Add(item);
			}
			return list;
		}

		private object ParseValue(XElement val)
		{
			// Element names outside this switch, such as date or data, produce a null value. Reals
			// use the invariant culture, so "1.5" parses the same on every locale.
			string text = val.Name.ToString();
			if (text != null)
			{
				switch (text)
				{
					case "string":
						return val.Value;
					case "integer":
						return int.Parse(val.Value);
					case "real":
						return float.Parse(val.Value, CultureInfo.InvariantCulture);
					case "true":
						return true;
					case "false":
						return false;
					case "dict":
						PList pList = new PList();
						this.Parse(pList, val.Elements());
						return pList;
					case "array":
						return this.ParseArray(val.Elements());
				}
			}
			return null;
		}

		public void Save(string file)
		{
			XDocument xDocument = new XDocument(new XDeclaration("1.0", "utf-8", null), new object[0]);
			XElement xElement = new XElement("plist", new XAttribute("version", "1.0"));
			XElement dictElement = new XElement("dict");
			this.Append(dictElement, this.ToList<KeyValuePair<string, object>>());
			xElement.Add(dictElement);
			xDocument.Add(xElement);
			xDocument.Save(file);
		}

		protected void Append(XElement parent, IEnumerable<KeyValuePair<string, object>> dict)
		{
			foreach (KeyValuePair<string, object> current in dict)
			{
				XElement xElement = new XElement("key", current.Key);
				dynamic obj = this.CreateValue((dynamic)current.Value);
				parent.Add(xElement);
				parent.Add(obj);
			}
		}

		protected void AppendArray(XElement parent, IEnumerable<object> array)
		{
			foreach (object current in array)
			{
				dynamic xelement = this.CreateValue((dynamic)current);
				parent.Add(xelement);
			}
		}

		protected XElement CreateValue(object value)
		{
			// Strings are tested before IEnumerable and dictionaries before arrays, because both
			// are enumerable and would otherwise be written as arrays. Any other type, such as a
			// double or null, throws ArgumentException.
			if (value is string)
			{
				return new XElement("string", (dynamic)value);
			}
			if (value is int)
			{
				return new XElement("integer", (dynamic)value);
			}
			if (value is float)
			{
				return new XElement("real", (dynamic)value);
			}
			if (value is bool)
			{
				if ((bool)value)
				{
					return new XElement("true");
				}
				return new XElement("false");
			}
			else
			{
				if (!(value is IDictionary))
				{
					if (value is IEnumerable)
					{
						XElement xElement = new XElement("array");
						this.AppendArray(xElement, (dynamic)value);
						return xElement;
					}
					throw new ArgumentException("Unsupported");
				}
				XElement dictElement = new XElement("dict");
				this.Append(dictElement, (dynamic)value);
				return dictElement;
			}
		}
	}
}
