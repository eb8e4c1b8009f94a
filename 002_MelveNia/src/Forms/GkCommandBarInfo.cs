using System;
using System.Xml.Serialization;

namespace MelveNia.Forms {

	/// <summary>
	/// Command bar information
	/// </summary>
	[Serializable]
	[XmlType("GkCommandBarInfo")]
	public class GkCommandBarInfo {
		/// <summary>
		/// Button Id
		/// </summary>
		[XmlElement("Id", typeof(int), IsNullable=false)] 
		public int Id;

		/// <summary>
		/// Index
		/// </summary>
		[XmlElement("Index", typeof(int), IsNullable=false)] 
		public int Index;

		/// <summary>
		/// Width in pixels
		/// </summary>
		[XmlElement("Width", typeof(int), IsNullable=false)] 
		public int Width;

		/// <summary>
		/// Determines whether it is visibile or not
		/// </summary>
		[XmlElement("Visible", typeof(bool), IsNullable=false)] 
		public bool Visible;
			
		/// <summary>
		/// Determines whether break line at this point or not
		/// </summary>
		[XmlElement("Break", typeof(bool), IsNullable=false)] 
		public bool Break;
	}
}
