/*
 * Chooses a block icon for WPF bindings from two bound values: an integer state and a flag that
 * selects between the aggregated and the simple icon sets. Each icon comes from the ImageCache
 * singleton, which fills the local image through its ref argument, so all conversions share one
 * cache. Unusable input yields null, and the converter works one way only.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Microsoft.VisualBasic.CompilerServices;
using Cake.Utilities;

namespace Garravik.RmsConnectionManager
{
	public class BlockProcessStateToImageConverter : IMultiValueConverter
	{
		public BlockProcessStateToImageConverter()
		{
		}

		/// <summary>
		/// Expects values[0] to be a boxed int and values[1] a boxed bool. For example, {3, true}
		/// selects Aggregated_Block_Manual.ico and {3, false} selects Block_Manual_32.ico.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			object result;
			BitmapImage image = null;

			// An array shorter than two, a null entry, or a value of another type (such as a long
			// or a string) fails this test and returns null instead of throwing.
			if (values != null && values.Length > 1 && values[0] != null && values[1] != null && values[0] is int && values[1] is bool)
			{
				// True picks icons from the Aggregated folder, false from the Simple folder.
				if (Conversions.ToBoolean(values[1]))
				{
					int I = Conversions.ToInteger(values[0]);

					switch (I)
					{
						case 0:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Simple/Block_Selector_32.ico", ref image);
								break;
							}

						case 1:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Aggregated/Aggregated_Block.ico", ref image);
								break;
							}

						case 2:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Aggregated/Aggregated_Block_None.ico", ref image);
								break;
							}

						case 3:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Aggregated/Aggregated_Block_Manual.ico", ref image);
								break;
							}

						case 4:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Aggregated/Aggregated_Block_Automatic.ico", ref image);
								break;
							}

						// Any state outside 0 to 4, including negative values, falls back to the
						// same selector icon as state 0.
						default:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Simple/Block_Selector_32.ico", ref image);
								break;
							}
					}
				}
				else
				{
					switch (Conversions.ToInteger(values[0]))
					{
						case 0:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Simple/Block_Selector_32.ico", ref image);
								break;
							}

						case 1:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Simple/Block_32.ico", ref image);
								break;
							}

						case 2:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Simple/Block_None_32.ico", ref image);
								break;
							}

						case 3:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Simple/Block_Manual_32.ico", ref image);
								break;
							}

						case 4:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Simple/Block_Automatic.ico", ref image);
								break;
							}

						default:
							{
								ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/Blocks/Simple/Block_Selector_32.ico", ref image);
								break;
							}
					}
				}
				// The result is whatever the cache wrote into image, which stays null if the cache
				// did not set it.
				result = image;
			}
			else
			{
				result = null;
			}

			return result;
		}

		/// <summary>
		/// Returning null means bindings that use this converter cannot push an icon back to the
		/// source values.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}
	}
}
