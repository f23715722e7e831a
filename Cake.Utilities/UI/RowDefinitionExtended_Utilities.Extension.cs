using System;
using System.Windows;

namespace Cake.Utilities
{
    /// <summary>
    /// A row that grows with the content it extends (the thesaurus detail ribbon's term row follows its detail pane):
    /// its height is ExtensionHeight rounded up to a multiple of MultipleHeight, never below DefaultMinHeight.
    /// </summary>
    public partial class RowDefinitionExtended_Utilities
    {
        public static readonly DependencyProperty ExtensionHeightProperty = DependencyProperty.Register(
            "ExtensionHeight", typeof(double), typeof(RowDefinitionExtended_Utilities),
            new PropertyMetadata(double.NaN, (d, e) => ((RowDefinitionExtended_Utilities)d).ApplyExtension()));

        private double multipleHeight;
        private double defaultMinHeight;

        public double MultipleHeight
        {
            get { return multipleHeight; }
            set { multipleHeight = value; ApplyExtension(); }
        }

        public double DefaultMinHeight
        {
            get { return defaultMinHeight; }
            set { defaultMinHeight = value; MinHeight = value; ApplyExtension(); }
        }

        public double ExtensionHeight
        {
            get { return (double)GetValue(ExtensionHeightProperty); }
            set { SetValue(ExtensionHeightProperty, value); }
        }

        private void ApplyExtension()
        {
            double height = ExtensionHeight;
            if (double.IsNaN(height) || height < defaultMinHeight) height = defaultMinHeight;
            if (multipleHeight > 0) height = Math.Ceiling(height / multipleHeight) * multipleHeight;
            if (height > 0) Height = new GridLength(height);
        }
    }
}
