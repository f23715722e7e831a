/*
 * Two one-way WPF value converters for the connection window turn a requirement management system,
 * given as the enum or as an integer code, into display data. RmsToStringConverter produces a
 * header text and DBTypeToImageSourceConverter produces a cached BitmapImage. Both treat a zero
 * code as "no system": the first then shows the no-credentials text, and the second shows the
 * project icon. Images are fetched through ImageCache, keyed by this assembly's name and a
 * relative image path. Neither converter writes back to its source, because ConvertBack returns
 * Binding.DoNothing.
 */
#region Imports

using System;
using System.Windows.Data;
using System.Reflection;
using System.Windows.Media.Imaging;
using Garravik.RmsConnectionManager.My.Resources;
using Quarinor.Dal;
using Cake.Utilities;
using Cake.Engine;

#endregion // Imports

namespace Garravik.RmsConnectionManager
{
    public class RmsToStringConverter : IValueConverter
    {
        /// <summary>
        /// Only an int or a RequirementManagementSystem changes the result; null, strings and any
        /// other type keep the no-credentials text.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = GarravikConnectionWindowResources.NoRMSCredentials;
            RequirementManagementSystem? valueRMSType = null;

            if (value is int)
            {
                // Zero counts as "no system", just as None does below, so both show the same
                // fallback text.
                if ((int)value == 0)
                {
                    valueRMSType = null;
                }
                else
                {
                    try
                    {
                        // A number outside the enum, such as 99, still gives a value here, and its
                        // ToString is "99", so the header is formatted with that number.
                        valueRMSType = (RequirementManagementSystem)(int)value;
                    }
                    catch (Exception)
                    {
                        valueRMSType = null;
                    }
                }
            }
            else if (value is RequirementManagementSystem)
            {
                if ((RequirementManagementSystem)value == RequirementManagementSystem.None)
                {
                    valueRMSType = null;
                }
                else
                {
                    valueRMSType = (RequirementManagementSystem)value;
                }
            }

            if (valueRMSType.HasValue)
            {
                // The enum name fills the header format, so Excel, for example, gives the header
                // text built around "Excel".
                result = string.Format(GarravikConnectionWindowResources.CredentialsGroupBoxHeader, valueRMSType.ToString());
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding is one-way, so no value is pushed back to the source.
            return Binding.DoNothing;
        }
    }


    public class DBTypeToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// A shared instance is taken once, when the type is initialised, from Singleton&lt;T&gt;.
        /// </summary>
        public static readonly DBTypeToImageSourceConverter Instance = Singleton<DBTypeToImageSourceConverter>.Instance;

        /// <summary>
        /// A non-null parameter is read as a boolean that asks for the PNG variant where a system
        /// has one. The result stays null when value is null, when value can't be read as a number,
        /// or when the lookup fails.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage result = null;
            if (value != null)
            {
                bool pngRequired = false;

                if (parameter != null)
                {
                    // A bool or a string such as "True" works here; a string that is not a boolean
                    // makes Convert.ToBoolean throw FormatException.
                    pngRequired = System.Convert.ToBoolean(parameter);
                }

                int val;
                bool conversionSucceeded = false;

                //Note: ProcessState being an int might influence this if statement, but they are also used as most likely not to be changed. Therefore, keep it here.
                if (value is RequirementManagementSystem)
                {
                    conversionSucceeded = true;
                    val = System.Convert.ToInt32(value);
                }
                else if (value is int)
                {
                    conversionSucceeded = true;
                    val = System.Convert.ToInt32(value);
                }
                else if (value is short)
                {
                    conversionSucceeded = true;
                    val = System.Convert.ToInt32(value);
                }
                else if (value is long)
                {
                    conversionSucceeded = true;
                    val = System.Convert.ToInt32(value);
                }
                else if (value is ProcessState)
                {
                    conversionSucceeded = true;
                    val = System.Convert.ToInt32(value);
                }
                else
                {
                    // Any other type is parsed from its text, so the string "3" gives 3, while
                    // "abc" leaves conversionSucceeded false and no image is loaded.
                    conversionSucceeded = int.TryParse(value.ToString(), out val);
                }

                // The executing assembly's name tells the image cache which assembly holds the
                // image resources.
                string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;

                if (conversionSucceeded && val == 0)
                {
                    // A code of 0 gets the project icon, whichever type carried it.
                    ImageCache.GetInstance().GetImage(assemblyName, "Images/QProj.ico", ref result);
                }
                else if (value is RequirementManagementSystem || conversionSucceeded)
                {
                    try
                    {
                        // The value is converted again from the original object; for a string,
                        // Convert.ToInt32 parses it, so "3" becomes enum value 3. Any failure is
                        // logged and the result stays null.
                        result = GetImageSourceByRms((RequirementManagementSystem)System.Convert.ToInt32(value), pngRequired, assemblyName);
                    }
                    catch (Exception ex)
                    {
                        GenericLog.GetInstance().WriteException(ex);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Each system maps to one image path. Only Integrity and Doors have a separate PNG when
        /// pngRequired is set, and any value with no case returns null.
        /// </summary>
        private static BitmapImage GetImageSourceByRms(RequirementManagementSystem valueRMSType, bool pngRequired, string dllName)
        {
            BitmapImage result = null;

            switch (valueRMSType)
            {
                case RequirementManagementSystem.Talraria:
                    ImageCache.GetInstance().GetImage(dllName, "Images/talraria requirements.ico", ref result);
                    break;
                case RequirementManagementSystem.Excel:
                    ImageCache.GetInstance().GetImage(dllName, "Images/excel.ico", ref result);
                    break;
                case RequirementManagementSystem.Integrity:
                    if (pngRequired)
                    {
                        ImageCache.GetInstance().GetImage(dllName, "Images/ptc-integrity.png", ref result);
                    }
                    else
                    {
                        ImageCache.GetInstance().GetImage(dllName, "Images/ptc-integrity.ico", ref result);
                    }
                    break;
                case RequirementManagementSystem.Doors:
                    if (pngRequired)
                    {
                        ImageCache.GetInstance().GetImage(dllName, "Images/doors_PNGHD.png", ref result);
                    }
                    else
                    {
                        ImageCache.GetInstance().GetImage(dllName, "Images/doors_iconHD.png", ref result);
                    }
                    break;
                case RequirementManagementSystem.Xml:
                    ImageCache.GetInstance().GetImage(dllName, "Images/xml.png", ref result);
                    break;
                case RequirementManagementSystem.Reqif:
                    ImageCache.GetInstance().GetImage(dllName, "Images/reqif32.png", ref result);
                    break;
                case RequirementManagementSystem.Oslc:
                    ImageCache.GetInstance().GetImage(dllName, "Images/OSLC.ico", ref result);
                    break;
                case RequirementManagementSystem.OslcKm:
                    ImageCache.GetInstance().GetImage(dllName, "Images/OSLC KM.ico", ref result);
                    break;
                case RequirementManagementSystem.Reqtify:
                    ImageCache.GetInstance().GetImage(dllName, "Images/reqtify.ico", ref result);
                    break;
                case RequirementManagementSystem.DNG:
                    ImageCache.GetInstance().GetImage(dllName, "Images/dngIcon.ico", ref result);
                    break;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The image can't be mapped back to a system, so the source is left unchanged.
            return Binding.DoNothing;
        }
    }
}
