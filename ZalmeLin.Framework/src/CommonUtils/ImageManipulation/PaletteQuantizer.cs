/*
 * Maps each pixel to an index in the fixed palette given to the constructor. Results are cached
 * per ARGB value in _colorMap, so each distinct colour is searched only once. A fully transparent
 * pixel goes to the first palette entry whose alpha is 0. Any other pixel goes to the entry with
 * the smallest squared RGB distance, and alpha is ignored. GetPalette copies the given colours
 * into the bitmap's palette entries in order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace ZalmeLin.Framework.CommonUtils.ImageManipulation {
	/// <summary>
	/// Implements an quantization helper that reproduces images using a pre-defined palette given by the client program.
	/// </summary>
	public class PaletteQuantizer : Quantizer {
		private Hashtable _colorMap;
		private Color[] _colors;
		
		/// <summary>
		/// Prepares the applier using a palette as reference.
		/// </summary>
		/// <param name="palette">Generic list of Color structures.</param>
		public PaletteQuantizer(ArrayList palette) : base(true) {
			_colorMap = new Hashtable();

			_colors = new Color[palette.Count];
			// The palette list must hold only Color values, or the typed copy throws. Indices are
			// cast to byte, so only 256 entries can be addressed.
			palette.CopyTo(_colors);
		}
		
		protected unsafe override byte QuantizePixel(Color32* pixel)
		{
			// Stays 0 when the pixel is transparent and no palette entry is, or when the palette
			// is empty.
			byte colorIndex = 0;
			int colorHash = pixel->ARGB;

			// Check if the color is already in the lookup table
			if (_colorMap.ContainsKey(colorHash))
			{
				colorIndex = (byte) _colorMap[colorHash];
			}
			else
			{
				if (pixel->Alpha == 0)
				{
					for(int i = 0;i < _colors.Length;i++)
					{
						if (_colors[i].A == 0)
						{
							colorIndex = (byte)i;
							break;
						}
					}
				}
				else
				{
					// Not found - loop through the palette and find the nearest match.
					int leastDistance = int.MaxValue;
					int red = pixel->Red;
					int green = pixel->Green;
					int blue = pixel->Blue;					

					// Loop through the entire palette, looking for the closest color match
					for (int index = 0; index < _colors.Length; index++) 
					{
						Color paletteColor = _colors[index];

						int redDistance = paletteColor.R - red;
						int greenDistance = paletteColor.G - green;
						int blueDistance = paletteColor.B - blue;					
						// For example, pixel (10,20,30) against entry (13,16,30) gives 9+16+0 =
						// 25.
						int distance = redDistance*redDistance + greenDistance*greenDistance + blueDistance*blueDistance;

						// The strict comparison keeps the first of several equally near entries.
						if (distance < leastDistance) 
						{
							colorIndex = (byte) index;
							leastDistance = distance;

							// And if it's an exact match, exit the loop
							if (distance == 0)
								break;
						}
					}
				}

				// Now I have the color, pop it into the hashtable for next time
				_colorMap.Add(colorHash, colorIndex);
			}

			return colorIndex;
		}
		
		protected override ColorPalette GetPalette(ColorPalette palette) 
		{
			// No need to build a palette - it's already given to us at the object construction.
			for(int index = 0; index < _colors.Length; index++)
				palette.Entries[index] = _colors[index];

			return palette;
		}
	}
}
